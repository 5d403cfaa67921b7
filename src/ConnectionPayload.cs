/// <summary>
/// Immutable bundle for one connection message: data and server id bytes, output connection id,
/// ticket and send time; the arrays are kept by reference, not copied.
/// </summary>
internal sealed class ConnectionPayload
{
    public readonly byte[] data;
    public readonly byte[] serverId;
    public readonly string outputConnectionId;
    public readonly int ticket;
    public readonly uint sendTime;

    public ConnectionPayload(byte[] data, byte[] serverId, string outputConnectionId, int ticket, uint sendTime)
    {
        this.data = data;
        this.serverId = serverId;
        this.outputConnectionId = outputConnectionId;
        this.ticket = ticket;
        this.sendTime = sendTime;
    }
}
