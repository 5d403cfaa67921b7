/// <summary>
/// Read-only grid position stored as a Byte3.
/// </summary>
internal interface IGridPositioned
{
	Byte3 gridPosition { get; }
}
