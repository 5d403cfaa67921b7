/// <summary>
/// Gives access to a root and a head GameObject, a list of child transforms, and a child count that
/// is read and set separately from that list.
/// </summary>
internal interface IChildLookup
{
	UnityEngine.GameObject GetRootObject();
	UnityEngine.GameObject GetHeadObject();
	System.Collections.Generic.List<UnityEngine.Transform> GetChildTransforms();
	int GetChildCount();
	void SetChildCount(int count);
}
