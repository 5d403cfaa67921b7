/*
 * Counts healed cubes per player and cube type, then sends all counts to the server as one
 * heal-bonus request and clears them. The first recorded heal starts a 5-second window, which Tick
 * counts down, sending when it runs out. Counts are also sent on every world switch and through
 * the frame scheduler callback registered at injection.
 */
using RCNetwork.Events;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.Ticker.Legacy;
using System.Collections;
using System.Collections.Generic;

internal sealed class HealCubesBonusTicker : ITickable, IInitialize, IWaitForFrameworkDestruction, ITickableBase
{
    /// <summary>
    /// Player ID to cube type ID to the number of heals recorded since the last send.
    /// </summary>
    private Dictionary<int, Dictionary<uint, uint>> _healsByPlayer = new Dictionary<int, Dictionary<uint, uint>>();
    /// <summary>
    /// Negative means no window is running; RecordHeals sets 5 only from that state, so later heals
    /// join the current window instead of extending it.
    /// </summary>
    private float _sendTimer = -1f;

    [Inject]
    public IWorldSwitchEvents WorldSwitchNotifier { private get; set; }

    [Inject]
    public HealNetworkSender EventDispatcher { private get; set; }

    [Inject]
    internal FrameScheduler Scheduler { private get; set; }

    public void OnDependenciesInjected()
    {
        WorldSwitchNotifier.AddModeListener(OnWorldSwitch);
        Scheduler.Register(SendHealBonuses);
    }

    public void OnFrameworkDestroyed()
    {
        WorldSwitchNotifier.RemoveModeListener(OnWorldSwitch);
        Scheduler.Unregister(SendHealBonuses);
    }

    private void OnWorldSwitch(WorldSwitchMode mode)
    {
        WorldSwitchNotifier.GetTaskCollection().Add(FlushHealBonuses());
    }

    public void RecordHeals(int playerId, FasterList<CubeInstance> healedCubes)
    {
        for (int i = 0; i < healedCubes.Count; i++)
        {
            CubeInstance cube = healedCubes[i];
            Dictionary<uint, uint> healsByType = null;
            if (!_healsByPlayer.TryGetValue(playerId, out healsByType))
            {
                healsByType = new Dictionary<uint, uint>();
                _healsByPlayer.Add(playerId, healsByType);
            }
            uint cubeTypeId = cube.GetCubeData().cubeType.ID;
            if (!healsByType.ContainsKey(cubeTypeId))
            {
                healsByType.Add(cubeTypeId, 0u);
            }
            healsByType[cubeTypeId]++;
        }
        if (_sendTimer < 0f)
        {
            _sendTimer = 5f;
        }
    }

    public void Tick(float deltaSec)
    {
        if (_sendTimer >= 0f)
        {
            _sendTimer -= deltaSec;
            // Once the timer drops below zero, Tick stops counting until RecordHeals starts a new
            // window; for example, 0.1 s left and a 0.3 s frame gives -0.2, sends, then idles.
            if (_sendTimer <= 0f)
            {
                SendHealBonuses();
            }
        }
    }

    private IEnumerator FlushHealBonuses()
    {
        SendHealBonuses();
        yield break;
    }

    private void SendHealBonuses()
    {
        // With no recorded heals nothing is sent.
        if (_healsByPlayer.Count > 0)
        {
            EventDispatcher.SendEventToServer(NetworkEvent.HealCubesBonusRequest, new HealCubesBonusPayload(_healsByPlayer));
            _healsByPlayer.Clear();
        }
    }
}
