/*
 * Exercises the heal-cubes bonus, in which heals are counted per player and cube type and sent to
 * the game server as a HealCubesBonusRequest event. Heals come either straight from the ticker or
 * from hit events on AI agents. The helpers build cube lists from type ids, register agent and
 * local-player entities with the engines root, and read a sent payload back as a map from player
 * id to cube type to count. Tests cross the five-second timer, fire the frame scheduler, switch
 * worlds, destroy the framework and remove entities, checking when pending heals are flushed and
 * when nothing is sent.
 */
using System.Collections.Generic;
using RCNetwork.Events;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;
using Xunit;

public class HealBonusTests
{
    /// <summary>
    /// Each type id becomes one cube, so repeated ids count as repeated heals of that type:
    /// Cubes(10, 10, 20) gives type 10 twice and type 20 once.
    /// </summary>
    static FasterList<CubeInstance> Cubes(params uint[] types)
    {
        FasterList<CubeInstance> cubes = new FasterList<CubeInstance>();
        foreach (uint type in types)
        {
            cubes.Add(new CubeInstance(new CubeData { cubeType = new CubeTypeID(type) }));
        }
        return cubes;
    }

    static AIAgentImplementor Agent(Main main, int entityId, int playerId)
    {
        AIAgentImplementor agent = new GameObject("Agent").AddComponent<AIAgentImplementor>();
        agent.playerId = playerId;
        main.enginesRoot.BuildEntity(entityId, new AIAgentEntityDescriptor(agent));
        return agent;
    }

    static void LocalPlayer(Main main, int entityId, int playerId)
    {
        PlayerTargetImplementor player = new GameObject("Player").AddComponent<PlayerTargetImplementor>();
        player.playerId = playerId;
        main.enginesRoot.BuildEntity(entityId, new PlayerTargetEntityDescriptor(player));
    }

    /// <summary>
    /// Requires the event at this index to be the heal bonus request, then accepts the payload
    /// either as a HealCubesBonusPayload or as the bare dictionary.
    /// </summary>
    static Dictionary<int, Dictionary<uint, uint>> Heals(GameServer server, int index)
    {
        Assert.Equal((int)NetworkEvent.HealCubesBonusRequest, server.eventCodes[index]);
        object payload = server.payloads[index];
        HealCubesBonusPayload bonus = payload as HealCubesBonusPayload;
        return bonus != null ? bonus.healsByPlayer : (Dictionary<int, Dictionary<uint, uint>>)payload;
    }

    [Fact]
    public void TickerSendsHealsFiveSecondsAfterTheFirstHeal()
    {
        Main main = TestGame.Start();
        GameServer server = main.container.Build<GameServer>();
        // The timer runs from this first heal, not from the later one at frame 100. Nothing has
        // gone out after 245 frames and something has by 255, which matches five seconds at 0.02 s
        // per frame, the step the hover tests use.
        main.healCubesBonusTicker.RecordHeals(1, Cubes(10, 10, 20));
        TestGame.RunFrames(100);
        main.healCubesBonusTicker.RecordHeals(2, Cubes(20));
        TestGame.RunFrames(145);
        Assert.Empty(server.eventCodes);
        TestGame.RunFrames(10);
        // Both players' heals go out in one send, with counts summed per cube type.
        Dictionary<int, Dictionary<uint, uint>> heals = Heals(server, 0);
        Assert.Equal(2, heals.Count);
        Assert.Equal(2u, heals[1][10]);
        Assert.Equal(1u, heals[1][20]);
        Assert.Equal(1u, heals[2][20]);
        // Nothing healed since: nothing more is sent.
        TestGame.RunFrames(300);
        // With nothing recorded since the send, firing the scheduler adds no event.
        main.container.Build<FrameScheduler>().Fire();
        Assert.Single(server.eventCodes);
    }

    [Fact]
    public void WorldSwitchAndSchedulerSendPendingHealsAtOnceUntilTheFrameworkIsDestroyed()
    {
        Main main = TestGame.Start();
        GameServer server = main.container.Build<GameServer>();
        FrameScheduler scheduler = main.container.Build<FrameScheduler>();
        WorldSwitching world = (WorldSwitching)main.container.Build<IWorldSwitchEvents>();
        main.healCubesBonusTicker.RecordHeals(1, Cubes(10));
        // Switching worlds sends the pending heals. CanSwitch stays false until one frame
        // completes the switch.
        world.SwitchWorld((WorldSwitchMode)2);
        Assert.False(world.CanSwitch());
        TestGame.RunFrames(1);
        Assert.Equal(1u, Heals(server, 0)[1][10]);
        Assert.True(world.CanSwitch() && !world.IsSwitching());
        Assert.Equal((WorldSwitchMode)2, world.GetCurrentMode());
        // The previous mode equals the default, so the game started in the default mode.
        Assert.Equal(world.GetDefaultMode(), world.GetPreviousMode());

        main.healCubesBonusTicker.RecordHeals(1, Cubes(20));
        scheduler.Fire();
        Assert.Equal(2, server.eventCodes.Count);
        // The second send carries only type 20, because the type 10 heal was cleared by the first
        // send.
        Assert.False(Heals(server, 1)[1].ContainsKey(10));

        // Once the main object is destroyed, neither the scheduler nor a world switch sends the
        // heal recorded afterwards.
        Object.Destroy(main.gameObject);
        main.healCubesBonusTicker.RecordHeals(1, Cubes(10));
        scheduler.Fire();
        world.SwitchWorld((WorldSwitchMode)3);
        TestGame.RunFrames(1);
        Assert.Equal(2, server.eventCodes.Count);
    }

    [Fact]
    public void EngineSendsPlayersHitsOnAnAgentWhenItsTimerRunsOut()
    {
        Main main = TestGame.Start();
        GameServer server = main.container.Build<GameServer>();
        HitEventSource hits = main.container.Build<HitEventSource>();
        AIAgentImplementor agent = Agent(main, 1, 50);
        // Heals are keyed by the first argument of RaiseHit, here players 3 and 4 hitting the
        // agent of player 50, and they follow the same five-second timer as direct heals.
        hits.RaiseHit(3, 50, Cubes(10, 10, 20), TargetType.Player);
        TestGame.RunFrames(100);
        hits.RaiseHit(4, 50, Cubes(20), TargetType.Player);
        TestGame.RunFrames(145);
        Assert.Empty(server.eventCodes);
        TestGame.RunFrames(10);
        Dictionary<int, Dictionary<uint, uint>> heals = Heals(server, 0);
        Assert.Equal(2, heals.Count);
        Assert.Equal(2u, heals[3][10]);
        Assert.Equal(1u, heals[3][20]);
        Assert.Equal(1u, heals[4][20]);
        // After the send, the agent's cached destroyed cubes are cleared.
        Assert.Empty(agent.cachedDestroyedCubes);
    }

    [Fact]
    public void EngineIgnoresHitsOnTheLocalPlayerOrSelfAndSendsWhatIsLeft()
    {
        Main main = TestGame.Start();
        GameServer server = main.container.Build<GameServer>();
        HitEventSource hits = main.container.Build<HitEventSource>();
        Agent(main, 1, 50);
        Agent(main, 2, 60);
        LocalPlayer(main, 3, 7);
        // Of these four hits, the one on the local player 7 and the self-hit by 50 are ignored.
        // The hits by 3 on agents 50 and 60 are kept apart per agent.
        hits.RaiseHit(3, 7, Cubes(10), TargetType.Player);
        hits.RaiseHit(50, 50, Cubes(10), TargetType.Player);
        hits.RaiseHit(3, 50, Cubes(10), TargetType.Player);
        hits.RaiseHit(3, 60, Cubes(20), TargetType.Player);

        // Removing agent entity 1, player 50, sends its pending heal at once. The scheduler then
        // sends the heal kept for agent 2, player 60.
        main.enginesRoot.RemoveEntity(1);
        Assert.Single(server.eventCodes);
        main.container.Build<FrameScheduler>().Fire();
        Assert.Equal(2, server.eventCodes.Count);
        // Each send keeps its own heals, though the engine reuses one request.
        Assert.Equal(new[] { 3 }, Heals(server, 0).Keys);
        Assert.Equal(new[] { 10u }, Heals(server, 0)[3].Keys);
        Assert.Equal(new[] { 20u }, Heals(server, 1)[3].Keys);

        // Nothing left: neither removal nor the timer sends anything.
        main.enginesRoot.RemoveEntity(2);
        // With nothing pending, 300 frames pass the timer without a send.
        TestGame.RunFrames(300);
        Assert.Equal(2, server.eventCodes.Count);
    }
}
