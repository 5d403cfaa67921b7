/// <summary>
/// Holds one integer counter exposed through a getter and setter pair.
/// </summary>
internal interface ICounterValue
{
	int GetCounter();
	void SetCounter(int value);
}
