/// <summary>
/// Hands out a ServiceHandle through its single method.
/// </summary>
internal interface IBehaviourProvider
{
	ServiceHandle GetHandle();
}
