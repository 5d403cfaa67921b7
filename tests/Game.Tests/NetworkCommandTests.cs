/*
 * Commands built by the command factory send network events to the game server, which records
 * event codes and payloads in order. HealSelf sends its injected request as the payload.
 * TestConnection sends as many events as the injected count, and a count of 0 sends none.
 * PlayerAttack sends only when the target validator accepts the target.
 */
using RCNetwork.Events;
using Xunit;

public class NetworkCommandTests
{
    [Fact]
    public void HealSelfAndTestConnectionSendTheirEvents()
    {
        Main main = TestGame.Start();
        GameServer server = main.container.Build<GameServer>();
        HealRequest request = new HealRequest();
        main.commandFactory.Build<HealSelfCommand>().Inject(request).Execute();
        main.commandFactory.Build<TestConnectionCommand>().Inject(0).Execute();
        Assert.Equal(new[] { (int)NetworkEvent.HealSelf }, server.eventCodes);
        // The payload is the injected request instance itself.
        Assert.Same(request, server.payloads[0]);
        main.commandFactory.Build<TestConnectionCommand>().Inject(3).Execute();
        int test = (int)NetworkEvent.TestConnection;
        Assert.Equal(new[] { (int)NetworkEvent.HealSelf, test, test, test }, server.eventCodes);
        // The last of the three test-connection events carries a NetworkPacket.
        Assert.IsType<NetworkPacket>(server.payloads[3]);
    }

    [Fact]
    public void PlayerAttackIsSentOnlyToAValidTarget()
    {
        Main main = TestGame.Start();
        GameServer server = main.container.Build<GameServer>();
        // Only 7 is registered with the validator. The first attack, with jtb 8, sends nothing;
        // with jtb 7 the five fields are sent in order as an int array.
        main.container.Build<TargetValidatorService>().Register(7, 70);
        PlayerTargetCommandData data = new PlayerTargetCommandData { jta = 1, jtb = 8, jtc = 3, jtd = 4, jte = 5 };
        main.commandFactory.Build<PlayerAttackCommand>().Inject(data).Execute();
        Assert.Empty(server.eventCodes);
        data.jtb = 7;
        main.commandFactory.Build<PlayerAttackCommand>().Inject(data).Execute();
        Assert.Equal(new[] { (int)NetworkEvent.PlayerAttack }, server.eventCodes);
        Assert.Equal(new[] { 1, 7, 3, 4, 5 }, (int[])server.payloads[0]);
    }
}
