/// <summary>
/// Exposes a prop renderer with separate blu and red material arrays.
/// </summary>
internal interface ITeamColoring
{
	UnityEngine.Renderer propRenderer { get; }
	UnityEngine.Material[] bluMaterials { get; }
	UnityEngine.Material[] redMaterials { get; }
}
