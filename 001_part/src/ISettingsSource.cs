/// <summary>
/// Supplies a settings key string along with ChatChannel data.
/// </summary>
internal interface ISettingsSource
{
	string GetSettingsKey();
	ChatChannel GetSettingsData();
}
