/*
 * Multicast action list: Register adds an action, Unregister removes one, and Fire runs them all
 * in order, doing nothing when the list is empty.
 */
using System;

internal sealed class FrameScheduler
{
    private Action _actions;

    public void Register(Action action)
    {
        _actions += action;
    }

    public void Unregister(Action action)
    {
        _actions -= action;
    }

    public void Fire()
    {
        _actions?.Invoke();
    }
}
