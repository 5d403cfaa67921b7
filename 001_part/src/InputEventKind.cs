/// <summary>
/// Two input event kinds: a button click or a command.
/// </summary>
internal enum InputEventKind
{
	ButtonClick,
	Command
}
