/*
 * Contract for a chat client: connection state queries, state-change handlers, message listeners,
 * sending and channel subscription. Sending reports success and error through WeakAction
 * callbacks, which do not keep their targets alive, and reports failure through a plain
 * Action<Exception>.
 */
using System;

namespace ChatServiceLayer
{
    internal interface IChatClient
    {
        bool IsConnected();
        bool IsConnecting();
        void AddStateChangedHandler(EventHandler handler);
        void AddListener(IChatListener listener);
        void RemoveListener(IChatListener listener);
        void SendChatMessage(string message, ChatChannel channel, ChatUser user, WeakAction<ChatUser> onSuccess, WeakAction<ChatReasonCode> onError, Action<Exception> onFailed);
        void SubscribeChannel(string channelName, string userName, string requestId, Action<Exception> onFailed);
    }
}
