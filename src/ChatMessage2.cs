/*
 * Immutable chat message: sender name and id, admin, moderator and developer flags, whether it is
 * private, the text and the channel, each set once by the constructor.
 */
namespace ChatServiceLayer
{
    internal sealed class ChatMessage2
    {
        public readonly string sender;
        public readonly bool isAdmin;
        public readonly bool isModerator;
        public readonly bool isDeveloper;
        public readonly string senderId;
        public readonly bool isPrivate;
        public readonly string message;
        public readonly ChatChannel channel;

        /// <summary>
        /// The fields are readonly, so a message cannot change after construction; no argument is
        /// checked, so nulls are stored as given.
        /// </summary>
        public ChatMessage2(string sender, bool isAdmin, bool isModerator, bool isDeveloper, string senderId, bool isPrivate, string message, ChatChannel channel)
        {
            this.sender = sender;
            this.isAdmin = isAdmin;
            this.isModerator = isModerator;
            this.isDeveloper = isDeveloper;
            this.senderId = senderId;
            this.isPrivate = isPrivate;
            this.message = message;
            this.channel = channel;
        }
    }
}
