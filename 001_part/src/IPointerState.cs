/// <summary>
/// Pointer vector with getter and setter and a dispatcher for pointer changes.
/// </summary>
internal interface IPointerState
{
	UnityEngine.Vector3 GetPointer();
	void SetPointer(UnityEngine.Vector3 pointer);
	Svelto.ECS.Legacy.Dispatcher<IPointerState, int> GetPointerChanged();
}
