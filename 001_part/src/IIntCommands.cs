/// <summary>
/// Two integer commands, one applying a step and one a mode.
/// </summary>
internal interface IIntCommands
{
	void ApplyStep(int step);
	void ApplyMode(int mode);
}
