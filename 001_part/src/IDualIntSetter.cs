/// <summary>
/// Combines the primary and secondary int setter interfaces, declaring a setter for each value.
/// </summary>
internal interface IDualIntSetter : 
	IPrimaryIntSetter,
	ISecondaryIntSetter
{
	void SetPrimary(int value);
	void SetSecondary(int value);
}
