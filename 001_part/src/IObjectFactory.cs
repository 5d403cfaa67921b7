/// <summary>
/// Creates a component from a type or render data from a type and prefab, and finds a named
/// GameObject under a parent through two lookup variants.
/// </summary>
internal interface IObjectFactory
{
	ComponentHandle CreateComponent(System.Type type);
	CubeRenderData CreateFromPrefab(System.Type type, UnityEngine.GameObject prefab);
	UnityEngine.GameObject FindObject(string name, UnityEngine.GameObject parent);
	UnityEngine.GameObject FindObjectOrDefault(string name, UnityEngine.GameObject parent);
}
