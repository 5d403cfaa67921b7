/*
 * Sends one test packet to the server as many times as the injected count.
 */
using RCNetwork.Events;
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

internal sealed class TestConnectionCommand : IInjectableCommand<int>, ICommand
{
    private int _packetCount;

    [Inject]
    internal HealNetworkSender EventDispatcher { private get; set; }

    public void Execute()
    {
        NetworkPacket packet = new NetworkPacket(100, 1, Vector3.up, Quaternion.identity, StringTable.GetString(175675632), 0, Vector3.down);
        // A count of zero or less sends nothing; the same packet object is reused for every send.
        for (int i = 0; i < _packetCount; i++)
        {
            EventDispatcher.SendEventToServer(NetworkEvent.TestConnection, packet);
        }
    }

    public ICommand Inject(int packetCount)
    {
        _packetCount = packetCount;
        return this;
    }
}
