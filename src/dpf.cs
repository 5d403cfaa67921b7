/*
 * Gathers per-player counts of hit cubes by cube type and passes them to the abstract
 * ProcessHealCubesBonusRequest. This happens when an entry's countdown runs out in Tick, or when
 * the frame scheduler calls akli after akld has registered it. aklg fills the counts, aklj
 * restarts a countdown, aklh forwards only non-empty caches, and akle undoes the registration.
 */
using System;
using System.Collections.Generic;
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.IoC;

internal abstract class dpf : INodesEngine
{
    protected readonly Dictionary<int, bgn> akkx = new Dictionary<int, bgn>();

    [Inject]
    internal FrameScheduler Scheduler { private get; set; }

    public abstract Type[] AcceptedNodes();
    public abstract void Add(INode node);
    public abstract void Remove(INode node);
    protected abstract void ProcessHealCubesBonusRequest(Dictionary<int, Dictionary<uint, uint>> healedCubes);

    protected void akld()
    {
        // The scheduler can also trigger a send of every agent's cache, beside the timers in Tick.
        Scheduler.Register(akli);
    }

    protected void akle()
    {
        Scheduler.Unregister(akli);
    }

    protected void aklg(int playerId, FasterList<CubeInstance> hitCubes, Dictionary<int, Dictionary<uint, uint>> cachedHealTempData)
    {
        // Each hit cube adds one to the count of its cube type for playerId. For example, two
        // cubes of type 7 and one of type 9 give {7: 2, 9: 1}. An empty list does not even add the
        // player's entry.
        for (int i = 0; i < hitCubes.Count; i++)
        {
            Dictionary<uint, uint> healsByType;
            if (!cachedHealTempData.TryGetValue(playerId, out healsByType))
            {
                healsByType = new Dictionary<uint, uint>();
                cachedHealTempData.Add(playerId, healsByType);
            }
            uint cubeTypeId = hitCubes[i].GetCubeData().cubeType.ID;
            uint count;
            healsByType.TryGetValue(cubeTypeId, out count);
            healsByType[cubeTypeId] = count + 1;
        }
    }

    protected void aklh(bgn cachedData)
    {
        if (cachedData.unc().Count > 0)
        {
            ProcessHealCubesBonusRequest(cachedData.unc());
        }
    }

    protected void aklj(bgn healData)
    {
        healData.timer = 5f;
    }

    public void Tick(float deltaSec)
    {
        foreach (bgn healData in akkx.Values)
        {
            // Only timers at zero or above count down. A timer of 5 ticked by 2, 2 and 2 reads 3,
            // then 1, then -1, and the cache is forwarded on that third tick.
            if (healData.timer >= 0f)
            {
                healData.timer -= deltaSec;
                // The timer goes negative here and stays idle until the next hit.
                if (healData.timer <= 0f)
                {
                    aklh(healData);
                }
            }
        }
    }

    private void akli()
    {
        foreach (bgn healData in akkx.Values)
        {
            aklh(healData);
        }
    }
}
