// Stand-in for the Photon client library's peer: connects to a server in this process, queues operations and hands responses, events and status changes to its listener when serviced.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public enum PeerStateValue
    {
        Disconnected,
        Connecting,
        Connected
    }

    public enum StatusCode
    {
        Connect,
        TimeoutDisconnect,
        DisconnectByServer
    }

    public interface IPhotonPeerListener
    {
        void OnOperationResponse(OperationResponse operationResponse);
        void OnEvent(EventData eventData);
        void OnStatusChanged(StatusCode statusCode);
    }

    /// <summary>The far end of a peer: a server in this process, reached by the address it listens on.</summary>
    public abstract class PeerServer
    {
        static readonly Dictionary<string, PeerServer> _listening = new Dictionary<string, PeerServer>();

        /// <summary>Listens at the address, in place of any server that listened there before.</summary>
        protected PeerServer(string address)
        {
            _listening[address] = this;
        }

        internal static PeerServer At(string address)
        {
            PeerServer server;
            _listening.TryGetValue(address, out server);
            return server;
        }

        internal abstract void OnOperationRequest(PhotonPeer peer, OperationRequest request);
    }

    public sealed class PhotonPeer
    {
        readonly IPhotonPeerListener _listener;
        readonly Queue<OperationRequest> _outgoing = new Queue<OperationRequest>();
        readonly Queue<object> _incoming = new Queue<object>();
        PeerServer _server;
        string _address;
        int _retries;
        long _attemptStart;
        long _nextPing;

        /// <summary>In this process the protocol makes no difference.</summary>
        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocol)
        {
            _listener = listener;
        }

        public PeerStateValue PeerState { get; private set; }
        public string AppId { get; set; }
        public string Region { get; set; }
        public string ClientName { get; set; }
        /// <summary>Connect attempts made after the first one timed out.</summary>
        public int RetryCount { get; set; }
        /// <summary>Seconds waited before each retry.</summary>
        public float ReconnectDelay { get; set; }
        /// <summary>Milliseconds a connect attempt waits for a server at its address.</summary>
        public int TimeoutMs { get; set; } = 10000;
        /// <summary>Milliseconds between the checks that the server is still at its address.</summary>
        public int PingIntervalMs { get; set; } = 1000;
        public byte ChannelCount { get; set; } = 2;
        /// <summary>Operations that may wait to be sent.</summary>
        public int MaxQueueSize { get; set; } = 100;

        /// <summary>Starts connecting; a later SendOutgoingCommands completes it.</summary>
        public bool Connect(string serverAddress)
        {
            if (PeerState != PeerStateValue.Disconnected)
            {
                return false;
            }
            _address = serverAddress;
            _retries = 0;
            _attemptStart = Environment.TickCount64;
            PeerState = PeerStateValue.Connecting;
            return true;
        }

        /// <summary>Queues an operation; in this process every send arrives, reliable or not.</summary>
        public bool SendOperation(OperationRequest request, bool sendReliable, byte channelId)
        {
            if (PeerState != PeerStateValue.Connected || channelId >= ChannelCount || _outgoing.Count >= MaxQueueSize)
            {
                return false;
            }
            _outgoing.Enqueue(request);
            return true;
        }

        /// <summary>Completes or retries a connect, checks the server is still there, then sends the queued operations.</summary>
        public void SendOutgoingCommands()
        {
            long now = Environment.TickCount64;
            if (PeerState == PeerStateValue.Connecting && now >= _attemptStart)
            {
                _server = PeerServer.At(_address);
                if (_server != null)
                {
                    _nextPing = now + PingIntervalMs;
                    Change(PeerStateValue.Connected, StatusCode.Connect);
                }
                else if (now - _attemptStart >= TimeoutMs)
                {
                    if (_retries < RetryCount)
                    {
                        _retries++;
                        _attemptStart = now + (long)(ReconnectDelay * 1000f);
                    }
                    else
                    {
                        Change(PeerStateValue.Disconnected, StatusCode.TimeoutDisconnect);
                    }
                }
            }
            if (PeerState != PeerStateValue.Connected)
            {
                return;
            }
            if (now >= _nextPing)
            {
                _nextPing = now + PingIntervalMs;
                if (PeerServer.At(_address) != _server)
                {
                    _outgoing.Clear();
                    Change(PeerStateValue.Disconnected, StatusCode.DisconnectByServer);
                    return;
                }
            }
            while (_outgoing.Count > 0)
            {
                _server.OnOperationRequest(this, _outgoing.Dequeue());
            }
        }

        /// <summary>Hands everything that came in, in order, to the listener.</summary>
        public void DispatchIncomingCommands()
        {
            while (_incoming.Count > 0)
            {
                object message = _incoming.Dequeue();
                if (message is OperationResponse response)
                {
                    _listener.OnOperationResponse(response);
                }
                else if (message is EventData eventData)
                {
                    _listener.OnEvent(eventData);
                }
                else
                {
                    _listener.OnStatusChanged((StatusCode)message);
                }
            }
        }

        /// <summary>A response or event from the server.</summary>
        internal void Deliver(object message)
        {
            _incoming.Enqueue(message);
        }

        void Change(PeerStateValue state, StatusCode status)
        {
            PeerState = state;
            _incoming.Enqueue(status);
        }
    }
}
