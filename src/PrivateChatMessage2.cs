/*
 * Private chat message holding the sender's name and id, three role flags and the text, all
 * readonly and set only by the constructor.
 */
namespace ChatServiceLayer
{
    internal sealed class PrivateChatMessage2
    {
        public readonly string sender;
        public readonly string senderId;
        public readonly bool isAdmin;
        public readonly bool isModerator;
        public readonly bool isDeveloper;
        public readonly string message;

        /// <summary>
        /// Values are stored exactly as passed, nulls included.
        /// </summary>
        public PrivateChatMessage2(string sender, string senderId, bool isAdmin, bool isModerator, bool isDeveloper, string message)
        {
            this.sender = sender;
            this.senderId = senderId;
            this.isAdmin = isAdmin;
            this.isModerator = isModerator;
            this.isDeveloper = isDeveloper;
            this.message = message;
        }
    }
}
