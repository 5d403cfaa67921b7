/// <summary>
/// Supplies a single string of text on request.
/// </summary>
internal interface IStringProvider
{
	string GetText();
}
