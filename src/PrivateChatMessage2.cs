namespace ChatServiceLayer
{
    internal sealed class PrivateChatMessage2
    {
        public readonly string sender;
        public readonly string senderId;
        public readonly bool isAdmin;
        public readonly bool isModerator;
        public readonly bool isDeveloper;

        public PrivateChatMessage2(string sender, string senderId, bool isAdmin, bool isModerator, bool isDeveloper)
        {
            this.sender = sender;
            this.senderId = senderId;
            this.isAdmin = isAdmin;
            this.isModerator = isModerator;
            this.isDeveloper = isDeveloper;
        }
    }
}
