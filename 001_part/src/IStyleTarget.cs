/// <summary>
/// Target that accepts a StyleKind to apply as its style.
/// </summary>
internal interface IStyleTarget
{
	void SetStyle(StyleKind style);
}
