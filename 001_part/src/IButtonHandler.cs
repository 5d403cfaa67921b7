/// <summary>
/// Receives egi messages and button presses identified by ButtonType.
/// </summary>
internal interface IButtonHandler
{
	void OnMessage(egi message);

	void OnButtonPressed(ButtonType buttonType);
}
