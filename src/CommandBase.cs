/// <summary>
/// Empty abstract base type for commands; it declares no members.
/// </summary>
internal abstract class CommandBase
{
}
