using RCNetwork.Events;
using Svelto.IoC;

internal sealed class HealNetworkSender
{
    [Inject]
    internal GameServer Server { private get; set; }

    public void SendEventToServer(NetworkEvent networkEvent, object data)
    {
        // The engine reuses one HealCubesRequest, so the heals it holds now are what goes out.
        HealCubesRequest request = data as HealCubesRequest;
        Server.Receive((int)networkEvent, request != null ? request.healedCubes : data);
    }
}
