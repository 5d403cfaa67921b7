/*
 * Sends the injected heal request to the server as a HealSelf event; Inject runs first and returns
 * the command.
 */
using RCNetwork.Events;
using Svelto.Command;
using Svelto.Command.Dispatcher;
using Svelto.IoC;

internal sealed class HealSelfCommand : IDispatchableCommandWithDependency, IDispatchableCommand, ICommand
{
    private HealRequest _request;

    [Inject]
    public HealNetworkSender EventDispatcher { private get; set; }

    public IDispatchableCommand Inject(object dependency)
    {
        // A dependency that is not a HealRequest becomes null here.
        _request = dependency as HealRequest;
        return this;
    }

    public void Execute()
    {
        EventDispatcher.SendEventToServer(NetworkEvent.HealSelf, _request);
    }
}
