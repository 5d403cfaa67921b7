/// <summary>
/// Read-only enemy flag plus a setter for shield power state.
/// </summary>
internal interface IShieldUnit
{
	bool isEnemy { get; }
	void SetShieldPowerState(bool state);
}
