/// <summary>
/// Holds a single GameObject reference through a getter and setter.
/// </summary>
internal interface IObjectSlot
{
	UnityEngine.GameObject GetObject();
	void SetObject(UnityEngine.GameObject value);
}
