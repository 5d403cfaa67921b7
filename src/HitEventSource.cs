/*
 * Keeps hit listeners, added with zfw and removed with zfx; RaiseHit passes the player id, target
 * player id, hit cubes and target type to each listener, and does nothing when none are
 * registered.
 */
using System;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;

internal sealed class HitEventSource
{
    private Action<int, int, FasterList<CubeInstance>, TargetType> _listeners;

    public void zfw(Action<int, int, FasterList<CubeInstance>, TargetType> listener)
    {
        _listeners += listener;
    }

    public void zfx(Action<int, int, FasterList<CubeInstance>, TargetType> listener)
    {
        _listeners -= listener;
    }

    public void RaiseHit(int playerId, int targetPlayerId, FasterList<CubeInstance> hitCubes, TargetType targetType)
    {
        _listeners?.Invoke(playerId, targetPlayerId, hitCubes, targetType);
    }
}
