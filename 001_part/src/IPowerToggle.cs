/// <summary>
/// Boolean powered state, set by one method and read by another.
/// </summary>
internal interface IPowerToggle
{
	void SetPowered(bool powered);
	bool IsPowered();
}
