/// <summary>
/// Supplies a ServiceHandle on request.
/// </summary>
internal interface IHandleProvider
{
    ServiceHandle GetHandle();
}
