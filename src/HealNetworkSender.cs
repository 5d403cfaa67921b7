using System;
using RCNetwork.Events;

internal sealed class HealNetworkSender
{
    public void SendEventToServer(NetworkEvent networkEvent, object data)
    {
        throw new NotImplementedException();
    }
}
