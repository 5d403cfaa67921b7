/*
 * Byte-sized event codes for public and private chat messages.
 */
namespace ChatServiceLayer.Photon
{
    internal enum ChatEventCode : byte
    {
        ChatMessage = 1,
        PrivateChatMessage = 2
    }
}
