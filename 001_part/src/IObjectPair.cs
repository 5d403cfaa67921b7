/// <summary>
/// Exposes two GameObjects, a first and a second.
/// </summary>
internal interface IObjectPair
{
	UnityEngine.GameObject GetFirstObject();
	UnityEngine.GameObject GetSecondObject();
}
