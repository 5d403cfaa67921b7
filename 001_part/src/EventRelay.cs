/*
 * Decouples producers of connection lifecycle and data notifications from their consumers. It
 * holds seven private events, one per notification, each with a Subscribe/Unsubscribe pair and a
 * Raise method. Handlers run synchronously, in subscription order, on whichever thread calls
 * Raise.
 */
using UnityEngine;

internal sealed class EventRelay
{
    /// <summary>
    /// Delegate rules apply to every event here. Unsubscribing a handler that was never added does
    /// nothing. Adding the same handler twice makes it run twice per raise and needs two
    /// unsubscribes. An exception in one handler stops the handlers after it.
    /// </summary>
    private event System.Action<ConnectionPayload> OnDataReceived;
    private event System.Action OnOpened;
    private event System.Action OnClosed;
    private event System.Action OnPaused;
    private event System.Action OnStopped;
    private event System.Action OnResumed;
    private event System.Action<string> OnMessageReceived;

    public void SubscribeDataReceived(System.Action<ConnectionPayload> handler)
    {
        OnDataReceived += handler;
    }

    public void UnsubscribeDataReceived(System.Action<ConnectionPayload> handler)
    {
        OnDataReceived -= handler;
    }

    public void SubscribeOpened(System.Action handler)
    {
        OnOpened += handler;
    }

    public void UnsubscribeOpened(System.Action handler)
    {
        OnOpened -= handler;
    }

    public void SubscribeClosed(System.Action handler)
    {
        OnClosed += handler;
    }

    public void UnsubscribeClosed(System.Action handler)
    {
        OnClosed -= handler;
    }

    public void SubscribePaused(System.Action handler)
    {
        OnPaused += handler;
    }

    public void UnsubscribePaused(System.Action handler)
    {
        OnPaused -= handler;
    }

    public void SubscribeStopped(System.Action handler)
    {
        OnStopped += handler;
    }

    public void UnsubscribeStopped(System.Action handler)
    {
        OnStopped -= handler;
    }

    public void SubscribeResumed(System.Action handler)
    {
        OnResumed += handler;
    }

    public void UnsubscribeResumed(System.Action handler)
    {
        OnResumed -= handler;
    }

    public void SubscribeMessageReceived(System.Action<string> handler)
    {
        OnMessageReceived += handler;
    }

    public void UnsubscribeMessageReceived(System.Action<string> handler)
    {
        OnMessageReceived -= handler;
    }

    public void RaiseDataReceived(byte[] data, byte[] serverId, string outputConnectionId, int ticket, uint sendTime)
    {
        // Thanks to the null-conditional call, a ConnectionPayload is constructed only when at
        // least one handler is subscribed. With no subscribers the received data is dropped.
        OnDataReceived?.Invoke(new ConnectionPayload(data, serverId, outputConnectionId, ticket, sendTime));
    }

    public void RaiseOpened()
    {
        OnOpened?.Invoke();
    }

    public void RaiseClosed()
    {
        OnClosed?.Invoke();
    }

    public void RaisePaused()
    {
        OnPaused?.Invoke();
    }

    public void RaiseResumed()
    {
        OnResumed?.Invoke();
    }

    public void RaiseStopped()
    {
        OnStopped?.Invoke();
    }

    public void RaiseMessageReceived(string message)
    {
        OnMessageReceived?.Invoke(message);
    }
}
