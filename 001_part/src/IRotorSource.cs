/// <summary>
/// Exposes a read-only rotorData of type ayv.
/// </summary>
internal interface IRotorSource
{
	ayv rotorData { get; }
}
