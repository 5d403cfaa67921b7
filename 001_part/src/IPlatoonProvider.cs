/// <summary>
/// Returns a qq through GetPlatoon.
/// </summary>
internal interface IPlatoonProvider
{
	qq GetPlatoon();
}
