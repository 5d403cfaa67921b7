using System;
using System.Collections.Generic;
using Svelto.DataStructures;
using Svelto.ECS;

internal abstract class dpf
{
    protected readonly Dictionary<int, bgn> akkx = new Dictionary<int, bgn>();

    public abstract Type[] AcceptedNodes();
    public abstract void Add(INode node);
    public abstract void Remove(INode node);
    protected abstract void ProcessHealCubesBonusRequest(Dictionary<int, Dictionary<uint, uint>> healedCubes);

    protected void akld()
    {
        throw new NotImplementedException();
    }

    protected void akle()
    {
        throw new NotImplementedException();
    }

    protected void aklg(int playerId, FasterList<CubeInstance> hitCubes, Dictionary<int, Dictionary<uint, uint>> cachedHealTempData)
    {
        throw new NotImplementedException();
    }

    protected void aklh(bgn cachedData)
    {
        throw new NotImplementedException();
    }

    protected void aklj(bgn healData)
    {
        throw new NotImplementedException();
    }

    public void Tick(float deltaSec)
    {
        throw new NotImplementedException();
    }
}
