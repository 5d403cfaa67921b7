/*
 * Packs its five int arguments, in order, into one array and sends it as a PlayerAttack event
 * through the injected HealNetworkSender.
 */
using RCNetwork.Events;
using Svelto.IoC;

internal sealed class AttackSenderService
{
    [Inject]
    internal HealNetworkSender EventDispatcher { private get; set; }

    public void xvv(int jta, int jtb, int jtc, int jtd, int jte)
    {
        EventDispatcher.SendEventToServer(NetworkEvent.PlayerAttack, new int[] { jta, jtb, jtc, jtd, jte });
    }
}
