// Stand-in for the chat server: in this process it subscribes users to channels (operation 3), sends their messages to the channel's subscribers (operation 2) and private messages to a named user.
using System.Collections.Generic;
using ExitGames.Client.Photon;

public sealed class ChatServer : PeerServer
{
    const short Ok = 0;
    const short Error = 1;
    const byte ChatMessage = 1;
    const byte PrivateChatMessage = 2;

    readonly Dictionary<string, HashSet<PhotonPeer>> _channels = new Dictionary<string, HashSet<PhotonPeer>>();
    readonly Dictionary<string, PhotonPeer> _users = new Dictionary<string, PhotonPeer>();

    ChatServer(string address) : base(address)
    {
    }

    public static ChatServer Listen(string address)
    {
        return new ChatServer(address);
    }

    /// <summary>
    /// Answers every operation with its request id (0): Ok for a subscribe, Ok for a message to a channel the
    /// sender joined (then the message goes to every subscriber), Error otherwise.
    /// </summary>
    internal override void OnOperationRequest(PhotonPeer peer, OperationRequest request)
    {
        Dictionary<byte, object> parameters = request.Parameters;
        HashSet<PhotonPeer> subscribers = null;
        if (request.OperationCode == 2 || request.OperationCode == 3)
        {
            _users[(string)parameters[2]] = peer;
            // A channel is named by parameter 7 when subscribing and by parameter 1 when sending; each app and
            // region has channels of its own.
            string channel = peer.AppId + "/" + peer.Region + "/" + (request.OperationCode == 3 ? parameters[7] : parameters[1]);
            if (!_channels.TryGetValue(channel, out subscribers))
            {
                subscribers = new HashSet<PhotonPeer>();
                _channels.Add(channel, subscribers);
            }
            if (request.OperationCode == 3)
            {
                subscribers.Add(peer);
            }
        }
        bool ok = subscribers != null && subscribers.Contains(peer);
        object requestId;
        parameters.TryGetValue(0, out requestId);
        peer.Deliver(new OperationResponse { OperationCode = request.OperationCode, ReturnCode = ok ? Ok : Error, Parameters = new Dictionary<byte, object> { { 0, requestId } } });
        if (ok && request.OperationCode == 2)
        {
            EventData message = new EventData { Code = ChatMessage, Parameters = Sender((string)parameters[2], peer) };
            message.Parameters.Add(3, parameters[3]);
            message.Parameters.Add(1, parameters[1]);
            foreach (PhotonPeer subscriber in subscribers)
            {
                subscriber.Deliver(message);
            }
        }
    }

    /// <summary>Sends a private message event with its text (3) to the named user, if that user has a peer here.</summary>
    public void SendPrivateMessage(string sender, string userName, string message)
    {
        PhotonPeer from, to;
        _users.TryGetValue(sender, out from);
        if (_users.TryGetValue(userName, out to))
        {
            EventData privateMessage = new EventData { Code = PrivateChatMessage, Parameters = Sender(sender, from) };
            privateMessage.Parameters.Add(3, message);
            to.Deliver(privateMessage);
        }
    }

    /// <summary>The sender's name (5) and id (2: the name its client connected with); no one has the admin (6), moderator (12) or developer (13) role here.</summary>
    static Dictionary<byte, object> Sender(string sender, PhotonPeer peer)
    {
        return new Dictionary<byte, object> { { 5, sender }, { 2, peer == null ? null : peer.ClientName }, { 6, false }, { 12, false }, { 13, false } };
    }
}
