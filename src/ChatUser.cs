/*
 * A chat user that holds only the name it was built with, returned unchanged by GetName.
 */
namespace ChatServiceLayer
{
    internal sealed class ChatUser
    {
        private readonly string _name;

        public ChatUser(string name)
        {
            _name = name;
        }

        public string GetName()
        {
            return _name;
        }
    }
}
