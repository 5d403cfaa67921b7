/// <summary>
/// Returns input parameters as whatever type T the caller chooses.
/// </summary>
internal interface IInputParameters
{
	T GetInputParameters<T>();
}
