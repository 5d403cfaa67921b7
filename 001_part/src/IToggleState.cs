/// <summary>
/// Holds a single boolean flag through a getter and setter.
/// </summary>
internal interface IToggleState
{
	bool GetFlag();
	void SetFlag(bool flag);
}
