/// <summary>
/// Cube placement world. Query methods test a raycast hit against a type, whether a type can be
/// placed at a grid and world position, whether a cube exists at a grid position for a caster, and
/// whether a cube of a type is near a point. Two spawn methods build a cube GameObject from a grid
/// position, grid offset, world position, caster and orientation, one also taking a type and
/// rotation. Cubes are added, cleared or rebuilt directly, the machine model and cube count are set
/// from outside, and add/remove pairs manage cube-added, cube-removed and rebuild listeners.
/// </summary>
internal interface ICubeWorld
{
	bool HitsCube(UnityEngine.RaycastHit hit, CubeTypeID typeId);
	bool CanPlaceAt(Int3 gridPosition, UnityEngine.Vector3 position, CubeTypeID typeId);
	bool HasCubeAt(Int3 gridPosition, ICubeCaster caster);
	bool IsCubeNear(UnityEngine.Vector3 position, CubeTypeID typeId);
	UnityEngine.GameObject SpawnCube(Int3 gridPosition, Int3 gridOffset, UnityEngine.Vector3 position, CubeTypeID typeId, int rotation, ICubeCaster caster, UnityEngine.Quaternion orientation);
	UnityEngine.GameObject SpawnCubeDefault(Int3 gridPosition, Int3 gridOffset, UnityEngine.Vector3 position, ICubeCaster caster, UnityEngine.Quaternion orientation);
	void AddCube(CubeInstance cube);
	void ClearCubes();
	void RebuildCubes();
	void SetMachineModel(MachineModel machineModel);
	void SetCubeCount(int count);
	void AddCubeAdded(System.Action<CubeInstance> listener);
	void RemoveCubeAdded(System.Action<CubeInstance> listener);
	void AddCubeRemoved(System.Action<CubeInstance> listener);
	void RemoveCubeRemoved(System.Action<CubeInstance> listener);
	void AddRebuildListener(System.Action listener);
	void RemoveRebuildListener(System.Action listener);
}
