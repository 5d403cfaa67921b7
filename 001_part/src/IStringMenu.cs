/// <summary>
/// Text menu: set or clear text, query open state, and add open and close listeners.
/// </summary>
internal interface IStringMenu
{
	void SetText(string text);
	void Clear();
	bool IsOpen();
	void AddOpenListener(System.Action listener);
	void AddCloseListener(System.Action listener);
}
