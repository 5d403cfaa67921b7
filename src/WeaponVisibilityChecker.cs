/*
 * Keeps a set of hidden target IDs, so agmy reports an id as visible unless SetVisible last hid
 * it; repeating the same call changes nothing.
 */
using System.Collections.Generic;
using Simulation.Hardware.Weapons;

internal sealed class WeaponVisibilityChecker
{
    private readonly HashSet<int> _hiddenTargets = new HashSet<int>();

    public void SetVisible(int targetId, bool visible)
    {
        if (visible)
        {
            _hiddenTargets.Remove(targetId);
        }
        else
        {
            _hiddenTargets.Add(targetId);
        }
    }

    public bool agmy(TargetType type, int id)
    {
        return !_hiddenTargets.Contains(id);
    }
}
