/*
 * Feeds hit events into per-AI-agent heal data and sends heal-cube bonus requests to the server.
 * Add registers a bgn entry in akkx for each AI agent node, keyed by that agent's player id, and
 * records the local player's id from the PlayerTargetNode. Hit notifications arrive through
 * HitEvents once dependencies are injected and are routed into the targeted agent's entry. The
 * base class then calls ProcessHealCubesBonusRequest, which sends the batch over NetworkSender.
 * Remove hands each agent's entry to aklh before dropping it.
 */
using UnityEngine;
using Svelto.ECS;
using System;
using System.Collections.Generic;
using Svelto.IoC;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.Ticker.Legacy;
using Simulation.SinglePlayer;
using Simulation.Hardware.Weapons;

internal sealed class HealCubesBonusEngine : dpf, IInitialize, IWaitForFrameworkDestruction, ITickable
{
    #region Properties

    [Inject]
    public HitEventSource HitEvents { private get; set; }

    [Inject]
    public HealNetworkSender NetworkSender { private get; set; }

    #endregion

    /// <summary>
    /// Player id of the local player target. Hits aimed at this id are ignored by
    /// receiveNewTargetID.
    /// </summary>
    private int m_cachedPlayerId;

    /// <summary>
    /// A single request object is reused for every send and refilled before each one.
    /// </summary>
    private HealCubesRequest m_healCubesRequest = new HealCubesRequest();

    public override Type[] AcceptedNodes()
    {
        return new Type[]
        {
            typeof(AIAgentDataComponentsNode),
            typeof(PlayerTargetNode)
        };
    }

    public override void Add(INode node)
    {
        if (node is AIAgentDataComponentsNode)
        {
            AIAgentDataComponentsNode healDataNode = node as AIAgentDataComponentsNode;
            // Each new entry starts from the agent's cached destroyed cubes and the value -1f.
            akkx.Add(healDataNode.aiBotIdData.playerId, new bgn(healDataNode.healedCubesBonusComponent.cachedDestroyedCubes, -1f));
        }
        else if (node is PlayerTargetNode)
        {
            m_cachedPlayerId = (node as PlayerTargetNode).playerTargetGameObjectComponent.playerId;
        }
    }

    public override void Remove(INode node)
    {
        if (node is AIAgentDataComponentsNode)
        {
            AIAgentDataComponentsNode healDataNode = node as AIAgentDataComponentsNode;

            bgn cachedData;
            // The entry is passed to aklh only if one exists, and then removed. Removing a key
            // that is absent is harmless.
            if (akkx.TryGetValue(healDataNode.aiBotIdData.playerId, out cachedData))
            {
                aklh(cachedData);
            }

            akkx.Remove(healDataNode.aiBotIdData.playerId);
        }
    }

    void IInitialize.OnDependenciesInjected()
    {
        // The subscription and akld pair here is undone by zfx and akle on framework destruction,
        // so the handler does not outlive the framework.
        HitEvents.zfw(receiveNewTargetID);
        akld();
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        HitEvents.zfx(receiveNewTargetID);
        akle();
    }

    private void receiveNewTargetID(int playerId, int assignedTargetPlayerId, FasterList<CubeInstance> hitCubes, TargetType targetType)
    {
        // Hits on the local player and hits by a player on its own id are skipped. Only hits on
        // another player reach the heal bookkeeping.
        if (assignedTargetPlayerId != m_cachedPlayerId && assignedTargetPlayerId != playerId)
        {
            // Precondition: the target must have been registered through Add. The dictionary
            // indexer throws KeyNotFoundException for an unknown id.
            bgn healData = akkx[assignedTargetPlayerId];

            Dictionary<int, Dictionary<uint, uint>> cachedHealTempData = healData.unc();

            aklg(playerId, hitCubes, cachedHealTempData);

            // -1f is the value Add stores, so aklj runs while the entry still has a negative value
            // from its creation.
            if (healData.une() < 0f)
                aklj(healData);
        }
    }

    protected override void ProcessHealCubesBonusRequest(Dictionary<int, Dictionary<uint, uint>> healedCubes)
    {
        m_healCubesRequest.ttn(healedCubes);
        NetworkSender.SendEventToServer(RCNetwork.Events.NetworkEvent.HealCubesBonusRequest, m_healCubesRequest);
        // The caller's dictionary is cleared after sending, so the next batch starts empty.
        healedCubes.Clear();
    }
}
