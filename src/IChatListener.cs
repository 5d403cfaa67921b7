/*
 * Receives public and private chat messages through two overloads, each also given the client.
 */
namespace ChatServiceLayer
{
    internal interface IChatListener
    {
        void OnChatMessageReceived(ChatMessage2 message, IChatClient client);
        void OnChatMessageReceived(PrivateChatMessage2 message, IChatClient client);
    }
}
