/*
 * Multicast events for views being added and removed: two methods subscribe, two unsubscribe, and
 * the Raise methods call every current subscriber in the order they were added.
 */
using System;

internal sealed class ViewEventBus
{
    private Action<ViewAddedMessage> _viewAdded;
    private Action<ViewRemovedMessage> _viewRemoved;

    public void adic(Action<ViewAddedMessage> listener)
    {
        _viewAdded += listener;
    }

    public void adid(Action<ViewAddedMessage> listener)
    {
        _viewAdded -= listener;
    }

    public void adie(Action<ViewRemovedMessage> listener)
    {
        _viewRemoved += listener;
    }

    public void adif(Action<ViewRemovedMessage> listener)
    {
        _viewRemoved -= listener;
    }

    public void RaiseViewAdded(ViewAddedMessage message)
    {
        // With no subscribers the delegate is null and raising does nothing; a listener added
        // twice runs twice.
        _viewAdded?.Invoke(message);
    }

    public void RaiseViewRemoved(ViewRemovedMessage message)
    {
        _viewRemoved?.Invoke(message);
    }
}
