// Stand-in for the game server: receives the client's network events and keeps each one's code and payload, in order.
using System.Collections.Generic;

public sealed class GameServer
{
    public readonly List<int> eventCodes = new List<int>();
    public readonly List<object> payloads = new List<object>();

    public void Receive(int eventCode, object payload)
    {
        eventCodes.Add(eventCode);
        payloads.Add(payload);
    }
}
