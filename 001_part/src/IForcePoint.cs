/// <summary>
/// Force application point: a read-only transform plus writable point and offset vectors.
/// </summary>
internal interface IForcePoint
{
    UnityEngine.Transform forcePointTransform { get; }
    UnityEngine.Vector3 forcePoint { get; set; }
	UnityEngine.Vector3 forcePointOffset { get; set; }
}
