/*
 * Holds bool listeners: ahhn adds one, ahhp removes one, and Raise passes the value to every
 * listener in order.
 */
using System;

internal sealed class FrameworkLifecycle
{
    private Action<bool> _listeners;

    public void ahhn(Action<bool> listener)
    {
        _listeners += listener;
    }

    public void ahhp(Action<bool> listener)
    {
        _listeners -= listener;
    }

    public void Raise(bool value)
    {
        _listeners?.Invoke(value);
    }
}
