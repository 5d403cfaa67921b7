/*
 * Connects to a Photon chat server over TCP and turns incoming events into chat messages for
 * weakly held listeners. Each outgoing chat message carries a new GUID request ID. A callback
 * keyed by that ID is stored and runs when the matching operation response arrives, which routes
 * the result to the success or error action. Channel subscriptions use a caller-supplied ID and
 * store no callback. The base class reads connection settings through the overrides, and adding a
 * state-changed handler starts a connection.
 */
using ChatServiceLayer;
using ChatServiceLayer.Photon;
using ExitGames.Client.Photon;
using System;
using System.Collections.Generic;

internal sealed class ChatClient : PhotonChatClientBase, IChatClient
{
    /// <summary>
    /// Listeners are held through weak references, so this set does not keep them alive; collected
    /// ones stay in the set and are only logged when a message arrives.
    /// </summary>
    private readonly HashSet<Svelto.DataStructures.WeakReference<IChatListener>> _listeners = new HashSet<Svelto.DataStructures.WeakReference<IChatListener>>();
    /// <summary>
    /// Maps a pending send's request ID string to the handler run when its response returns;
    /// entries are added only after a send succeeds and removed once the response is handled.
    /// </summary>
    private readonly Dictionary<string, Action<ChatReturnCode>> _pendingCallbacks = new Dictionary<string, Action<ChatReturnCode>>();

    public ChatClient() : base(ConnectionProtocol.Tcp)
    {
    }

    public bool IsConnected()
    {
        return IsPeerConnected();
    }

    public void AddStateChangedHandler(EventHandler handler)
    {
        // Throws while a connection attempt is in progress; otherwise each call registers the
        // handler and starts a new connection.
        if (IsPeerConnecting())
        {
            throw new Exception(StringTable.GetString(175665886));
        }
        GetStateChangedHandlers().Add(handler);
        ConnectToServer();
    }

    public void RemoveListener(IChatListener listener)
    {
        Utility.Console.Log(listener + StringTable.GetString(175668517));
        // Removes every reference whose target is this listener; references already collected are
        // left in place.
        _listeners.RemoveWhere(reference => reference.Target == listener);
    }

    public bool IsConnecting()
    {
        return IsPeerConnecting();
    }

    public override void OnEvent(EventData eventData)
    {
        // A failed cast or lookup while reading the event is logged, and the event then falls
        // through to the base handler; handled chat events return before reaching it.
        try
        {
            switch ((ChatEventCode)eventData.Code)
            {
                case ChatEventCode.ChatMessage:
                {
                    // Keys 3 and 1 hold the text and channel, as SendChatMessage writes them; 5
                    // and 2 hold the sender name and ID, and 6, 12 and 13 hold the admin,
                    // moderator and developer flags.
                    string sender = (string)eventData.Parameters[5];
                    string senderId = (string)eventData.Parameters[2];
                    bool isAdmin = (bool)eventData.Parameters[6];
                    bool isModerator = (bool)eventData.Parameters[12];
                    bool isDeveloper = (bool)eventData.Parameters[13];
                    string message = (string)eventData.Parameters[3];
                    ChatChannel channel = (ChatChannel)eventData.Parameters[1];
                    OnChatMessage(message, channel, sender, senderId, isAdmin, isModerator, isDeveloper);
                    return;
                }
                // Reads the same keys as a channel message, minus the channel.
                case ChatEventCode.PrivateChatMessage:
                {
                    string sender = (string)eventData.Parameters[5];
                    string senderId = (string)eventData.Parameters[2];
                    bool isAdmin = (bool)eventData.Parameters[6];
                    bool isModerator = (bool)eventData.Parameters[12];
                    bool isDeveloper = (bool)eventData.Parameters[13];
                    string message = (string)eventData.Parameters[3];
                    OnPrivateChatMessage(message, sender, senderId, isAdmin, isModerator, isDeveloper);
                    return;
                }
            }
        }
        catch (Exception e)
        {
            Utility.Console.LogException(e);
        }
        base.OnEvent(eventData);
    }

    public override void OnOperationResponse(OperationResponse response)
    {
        // Code 2 is the operation code SendChatMessage uses, so its responses are matched to a
        // pending callback by the request ID in parameter 0; an ID with no pending entry makes the
        // indexer throw. Other responses go to the base class.
        if (response.OperationCode == 2)
        {
            string requestId = (string)response.Parameters[0];
            _pendingCallbacks[requestId].Invoke((ChatReturnCode)response.ReturnCode);
            _pendingCallbacks.Remove(requestId);
            return;
        }
        base.OnOperationResponse(response);
    }

    public void AddListener(IChatListener listener)
    {
        Utility.Console.Log(listener + StringTable.GetString(175668605));
        _listeners.Add(new Svelto.DataStructures.WeakReference<IChatListener>(listener));
    }

    public void SendChatMessage(string message, ChatChannel channel, ChatUser user, WeakAction<ChatUser> onSuccess, WeakAction<ChatReasonCode> onError, Action<Exception> onFailed)
    {
        // The GUID string is both sent as parameter 0 and used as the callback key, which is how
        // OnOperationResponse finds this call's handlers.
        Guid requestId = Guid.NewGuid();
        Dictionary<byte, object> parameters = new Dictionary<byte, object>();
        parameters.Add(3, message);
        parameters.Add(1, channel);
        parameters.Add(2, user.GetName());
        parameters.Add(0, requestId.ToString());
        // On send failure onFailed fires and no callback is registered.
        if (!SendOperation(new OperationRequest { OperationCode = 2, Parameters = parameters }, false))
        {
            onFailed.Invoke(new Exception(StringTable.GetString(175668563) + GetServerAddress()));
            return;
        }
        // The lambda captures the user and both weak actions, so OnSendResult can report the
        // outcome when the response arrives.
        _pendingCallbacks.Add(requestId.ToString(), returnCode => OnSendResult(returnCode, user, onSuccess, onError));
    }

    /// <summary>
    /// Unlike SendChatMessage, this uses operation code 3, puts the channel name under key 7 and
    /// registers no response callback; the caller chooses the request ID.
    /// </summary>
    public void SubscribeChannel(string channelName, string userName, string requestId, Action<Exception> onFailed)
    {
        Dictionary<byte, object> parameters = new Dictionary<byte, object>();
        parameters.Add(0, requestId);
        parameters.Add(7, channelName);
        parameters.Add(2, userName);
        if (!SendOperation(new OperationRequest { OperationCode = 3, Parameters = parameters }, false))
        {
            onFailed.Invoke(new Exception(StringTable.GetString(175668563) + GetServerAddress()));
        }
    }

    protected override string GetServerAddress()
    {
        return StringTable.GetString(175668667);
    }

    protected override string GetAppId()
    {
        return StringTable.GetString(175668650);
    }

    /// <summary>
    /// Connection tuning read by the base class: two retries, a 10000 ms timeout, send rate 50, a
    /// 1000 ms ping interval, a 1 s reconnect delay and a queue of up to 100.
    /// </summary>
    protected override int GetRetryCount()
    {
        return 2;
    }

    protected override byte GetChannelId()
    {
        return 0;
    }

    protected override int GetTimeoutMs()
    {
        return 10000;
    }

    protected override byte GetSendRate()
    {
        return 50;
    }

    protected override int GetPingIntervalMs()
    {
        return 1000;
    }

    protected override float GetReconnectDelay()
    {
        return 1f;
    }

    protected override string GetRegion()
    {
        return StringTable.GetString(175668645);
    }

    protected override string GetClientName()
    {
        return StringTable.GetString(175668621);
    }

    protected override int GetMaxQueueSize()
    {
        return 100;
    }

    protected override void OnClosed()
    {
        Utility.Console.Log(StringTable.GetString(175668722));
        base.OnClosed();
    }

    private void OnChatMessage(string message, ChatChannel channel, string sender, string senderId, bool isAdmin, bool isModerator, bool isDeveloper)
    {
        ChatMessage2 chatMessage = new ChatMessage2(sender, isAdmin, isModerator, isDeveloper, senderId, false, message, channel);
        // Dead references are not removed, so this warning repeats on every later message.
        foreach (Svelto.DataStructures.WeakReference<IChatListener> reference in _listeners)
        {
            IChatListener listener = reference.Target;
            if (listener == null)
            {
                Utility.Console.LogWarning(StringTable.GetString(175668673));
            }
            else
            {
                listener.OnChatMessageReceived(chatMessage, this);
            }
        }
    }

    private void OnSendResult(ChatReturnCode returnCode, ChatUser user, WeakAction<ChatUser> onSuccess, WeakAction<ChatReasonCode> onError)
    {
        // Any code other than Ok is cast straight to ChatReasonCode, so error reasons depend on
        // the two enums sharing numeric values.
        if (returnCode != ChatReturnCode.Ok)
        {
            onError.Invoke((ChatReasonCode)returnCode);
        }
        else
        {
            onSuccess.Invoke(user);
        }
    }

    private void OnPrivateChatMessage(string message, string sender, string senderId, bool isAdmin, bool isModerator, bool isDeveloper)
    {
        // Private messages reach the same OnChatMessageReceived entry point as channel messages,
        // through the same weak listener set.
        PrivateChatMessage2 chatMessage = new PrivateChatMessage2(sender, senderId, isAdmin, isModerator, isDeveloper, message);
        foreach (Svelto.DataStructures.WeakReference<IChatListener> reference in _listeners)
        {
            IChatListener listener = reference.Target;
            if (listener == null)
            {
                Utility.Console.LogWarning(StringTable.GetString(175668673));
            }
            else
            {
                listener.OnChatMessageReceived(chatMessage, this);
            }
        }
    }
}
