/// <summary>
/// Pairs an enabled flag with a float amount, each read and written through its own get and set
/// methods.
/// </summary>
internal interface IAmountToggle
{
	bool GetEnabled();
	void SetEnabled(bool enabled);
	float GetAmount();
	void SetAmount(float amount);
}
