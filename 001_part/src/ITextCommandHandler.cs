/// <summary>
/// Sends text and handles a connection through connect, disconnect and reset calls.
/// </summary>
internal interface ITextCommandHandler
{
	void SendText(string text);

	void Connect();

	void Disconnect();

	void Reset();
}
