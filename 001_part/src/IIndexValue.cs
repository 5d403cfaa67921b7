/// <summary>
/// Holds one integer index through a getter and setter.
/// </summary>
internal interface IIndexValue
{
	int GetIndex();
	void SetIndex(int index);
}
