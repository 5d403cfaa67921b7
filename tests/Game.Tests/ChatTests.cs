/*
 * Runs the chat client and the operation handlers against a local chat server started at an
 * address, advancing frames with TestGame.RunFrames so that connecting, sending and answering all
 * happen between calls. The first test checks that channel messages reach only listeners still
 * registered and that the success callback runs once per send. The second covers a send before any
 * frame has run, a second state-change handler added while connecting, an error reason code, a
 * private message and a replaced server. The third checks that an answer reaches the success
 * callback only when reading the response does not throw.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ChatServiceLayer;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;
using Xunit;

public class ChatTests
{
    static readonly string Address = StringTable.GetString(175668667);

    /// <summary>
    /// Stores every channel and private message in one list, in arrival order, so tests can check
    /// both the type and the order of what arrived.
    /// </summary>
    sealed class Listener : IChatListener
    {
        public readonly List<object> received = new List<object>();

        public void OnChatMessageReceived(ChatMessage2 message, IChatClient client)
        {
            received.Add(message);
        }

        public void OnChatMessageReceived(PrivateChatMessage2 message, IChatClient client)
        {
            received.Add(message);
        }
    }

    /// <summary>
    /// The base is built with "services", "op" and 9. ReadResponse returns the response's operation
    /// code, or throws FormatException when built with fail set, which drives the failure path
    /// instead of the answer.
    /// </summary>
    sealed class CodeAnswer : OperationAnswerHandler<byte>
    {
        readonly bool _fail;

        public CodeAnswer(bool fail) : base("services", "op", 9)
        {
            _fail = fail;
        }

        protected override byte ReadResponse(OperationResponse response)
        {
            if (_fail)
            {
                throw new FormatException();
            }
            return response.OperationCode;
        }
    }

    [Fact]
    public void ChatSendsToChannelListenersAndCallsBack()
    {
        Main main = TestGame.Start();
        ChatServer.Listen(Address);
        ChatClient chat = main.chatClient;
        // Only one state-changed handler is added here; the second test shows that adding another
        // while connecting throws.
        chat.AddStateChangedHandler((sender, args) => { });
        // A single frame is enough for the client to finish connecting to the listening server.
        TestGame.RunFrames(1);
        Assert.True(chat.IsConnected());
        Listener kept = new Listener();
        Listener removed = new Listener();
        chat.AddListener(kept);
        chat.AddListener(removed);
        // The removed listener is unregistered before anything is sent, so its list must stay
        // empty.
        chat.RemoveListener(removed);
        ChatUser user = new ChatUser("ann");
        List<ChatUser> succeeded = new List<ChatUser>();
        List<ChatReasonCode> errors = new List<ChatReasonCode>();
        // The channel is subscribed by its enum name, and the failure callback rethrows so any
        // error fails the test.
        chat.SubscribeChannel(((ChatChannel)1).ToString(), "ann", "r1", e => throw e);
        chat.SendChatMessage("hello", (ChatChannel)1, user, new WeakAction<ChatUser>(succeeded.Add), new WeakAction<ChatReasonCode>(errors.Add), e => throw e);
        chat.SendChatMessage("again", (ChatChannel)1, user, new WeakAction<ChatUser>(succeeded.Add), new WeakAction<ChatReasonCode>(errors.Add), e => throw e);
        // Both sends are answered within this frame, so the success callback adds the same user
        // twice, in send order.
        TestGame.RunFrames(1);
        Assert.Equal(new[] { user, user }, succeeded);
        Assert.Empty(errors);
        Assert.Empty(removed.received);
        Assert.Equal(2, kept.received.Count);
        ChatMessage2 first = Assert.IsType<ChatMessage2>(kept.received[0]);
        Assert.Equal(("ann", "hello", (ChatChannel)1), (first.sender, first.message, first.channel));
        Assert.Equal("again", ((ChatMessage2)kept.received[1]).message);
    }

    [Fact]
    public void ChatReportsFailuresErrorsPrivateMessagesAndClosing()
    {
        Main main = TestGame.Start();
        ChatServer server = ChatServer.Listen(Address);
        ChatUser user = new ChatUser("bo");
        List<ChatReasonCode> errors = new List<ChatReasonCode>();
        Exception failed = null;
        // No frame has run yet, so the client is not connected; the exception callback must
        // already have run when SendChatMessage returns.
        main.chatClient.SendChatMessage("x", (ChatChannel)1, user, new WeakAction<ChatUser>(u => { }), new WeakAction<ChatReasonCode>(errors.Add), e => failed = e);
        Assert.NotNull(failed);

        int changes = 0;
        main.chatClient.AddStateChangedHandler((sender, args) => changes++);
        Assert.True(main.chatClient.IsConnecting());
        Assert.Throws<Exception>(() => main.chatClient.AddStateChangedHandler((sender, args) => { }));
        TestGame.RunFrames(1);
        // The handler counts two state changes during the connecting frame; a third is expected
        // only after the server is replaced.
        Assert.Equal(2, changes);
        ChatClient chat = main.chatClient;
        Listener listener = new Listener();
        chat.AddListener(listener);
        // No channel has been subscribed in this test; sending to channel 2 must report the
        // unexpected-error reason code, not throw, and must deliver nothing to the listener.
        chat.SendChatMessage("x", (ChatChannel)2, user, new WeakAction<ChatUser>(u => { }), new WeakAction<ChatReasonCode>(errors.Add), e => throw e);
        TestGame.RunFrames(1);
        Assert.Equal(new[] { ChatReasonCode.STR_CHAT_REASON_UNEXPECTED_ERROR }, errors);
        Assert.Empty(listener.received);

        // The server pushes a private message from "cy" to "bo", the name of this test's user.
        server.SendPrivateMessage("cy", "bo", "psst");
        TestGame.RunFrames(1);
        PrivateChatMessage2 received = Assert.IsType<PrivateChatMessage2>(Assert.Single(listener.received));
        Assert.Equal(("cy", "psst"), (received.sender, received.message));

        // A new server at the address: the client's next ping finds its server gone.
        ChatServer.Listen(Address);
        // Real time must pass before the next ping is due. After 1100 ms, one frame leaves the
        // client neither connected nor connecting, and the handler counts a third change.
        Thread.Sleep(1100);
        TestGame.RunFrames(1);
        Assert.False(chat.IsConnected() || chat.IsConnecting());
        Assert.Equal(3, changes);
    }

    [Fact]
    public void OperationAnswersGoToSucceedOrToTheFailurePath()
    {
        TestGame.Start();
        // The server listens at "services", the same name that CodeAnswer passes to its base
        // constructor.
        ChatServer.Listen("services");
        List<byte> answers = new List<byte>();
        new CodeAnswer(false).SetAnswer(new ServiceAnswer<byte>(answers.Add)).Execute();
        new CodeAnswer(true).SetAnswer(new ServiceAnswer<byte>(answers.Add)).Execute();
        // Three frames give both operations time to be answered. Only the non-failing handler's
        // code 9 reaches the list; the thrown FormatException never turns into an answer.
        TestGame.RunFrames(3);
        Assert.Equal(new byte[] { 9 }, answers);
    }
}
