/// <summary>
/// Takes a single boolean flag through SetFlag.
/// </summary>
internal interface ISecondaryIntSetter
{
	void SetFlag(bool flag);
}
