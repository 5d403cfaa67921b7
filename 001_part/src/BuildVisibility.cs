/// <summary>
/// Build visibility scopes numbered 0 to 3, running from Mothership through None.
/// </summary>
public enum BuildVisibility
{
	Mothership = 0,
	All = 1,
	Tutorial = 2,
	None = 3
}
