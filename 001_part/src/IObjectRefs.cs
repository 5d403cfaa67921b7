/// <summary>
/// Returns a primary and a secondary GameObject along with a string label.
/// </summary>
internal interface IObjectRefs
{
	UnityEngine.GameObject GetPrimaryObject();
	UnityEngine.GameObject GetSecondaryObject();
	string GetLabel();
}
