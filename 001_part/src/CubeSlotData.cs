/// <summary>
/// Plain value record pairing an index with a byte-packed position, a rotation and an active flag.
/// </summary>
internal struct CubeSlotData
{
	public int Index;
	public Byte3 Position;
	public int Rotation;
	public bool IsActive;
}
