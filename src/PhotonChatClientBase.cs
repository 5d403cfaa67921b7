/*
 * Base for chat clients that own one PhotonPeer: subclasses supply every connection setting
 * through abstract getters, then connect and send through the protected helpers. A coroutine
 * started in the constructor services the peer every frame. Every status change notifies the
 * shared handler list, and any status other than Connect also calls OnClosed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

namespace ChatServiceLayer.Photon
{
    internal abstract class PhotonChatClientBase : IPhotonPeerListener
    {
        /// <summary>
        /// Subclasses get this same list from GetStateChangedHandlers and add to it; nothing here
        /// removes handlers.
        /// </summary>
        private readonly List<EventHandler> _stateChangedHandlers = new List<EventHandler>();
        private readonly PhotonPeer _peer;

        protected PhotonChatClientBase(ConnectionProtocol protocol)
        {
            _peer = new PhotonPeer(this, protocol);
            // The peer is assigned before the servicing coroutine starts, because that coroutine
            // uses it.
            TaskRunner.Instance.Run(ServicePeer());
        }

        protected bool IsPeerConnected()
        {
            return _peer.PeerState == PeerStateValue.Connected;
        }

        protected bool IsPeerConnecting()
        {
            return _peer.PeerState == PeerStateValue.Connecting;
        }

        protected List<EventHandler> GetStateChangedHandlers()
        {
            return _stateChangedHandlers;
        }

        /// <summary>
        /// All settings are copied onto the peer before Connect. Handlers are told only when
        /// Connect returns true; a false return notifies nobody.
        /// </summary>
        protected void ConnectToServer()
        {
            _peer.AppId = GetAppId();
            _peer.Region = GetRegion();
            _peer.ClientName = GetClientName();
            _peer.RetryCount = GetRetryCount();
            _peer.ReconnectDelay = GetReconnectDelay();
            _peer.TimeoutMs = GetTimeoutMs();
            _peer.PingIntervalMs = GetPingIntervalMs();
            _peer.MaxQueueSize = GetMaxQueueSize();
            if (_peer.Connect(GetServerAddress()))
            {
                OnStateChanged();
            }
        }

        protected bool SendOperation(OperationRequest request, bool sendReliable)
        {
            return _peer.SendOperation(request, sendReliable, GetChannelId());
        }

        public virtual void OnEvent(EventData eventData)
        {
            Utility.Console.LogWarning("Unhandled chat event " + eventData.Code);
        }

        public virtual void OnOperationResponse(OperationResponse operationResponse)
        {
            // Any return code other than Ok is only logged; no exception or callback follows.
            if ((ChatReturnCode)operationResponse.ReturnCode != ChatReturnCode.Ok)
            {
                Utility.Console.LogWarning("Chat operation " + operationResponse.OperationCode + " failed: " + operationResponse.ReturnCode);
            }
        }

        protected virtual void OnClosed()
        {
        }

        /// <summary>
        /// Handlers run first, so they have already heard of the change when OnClosed runs for a
        /// status other than Connect.
        /// </summary>
        void IPhotonPeerListener.OnStatusChanged(StatusCode statusCode)
        {
            OnStateChanged();
            if (statusCode != StatusCode.Connect)
            {
                OnClosed();
            }
        }

        private void OnStateChanged()
        {
            // Iterates over a copy, so a handler that adds to the list during the call does not
            // break the enumeration.
            foreach (EventHandler handler in _stateChangedHandlers.ToArray())
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs every frame: queued operations go out at the send rate, and what came in is handed on.
        /// </summary>
        private IEnumerator ServicePeer()
        {
            float sinceSend = 0f;
            while (true)
            {
                sinceSend += Time.deltaTime;
                // A send rate of 20 gives a 0.05 s threshold, roughly every third frame at 60 fps,
                // and the reset drops any overshoot. A send rate of 0 makes the threshold
                // infinite, so nothing is sent.
                if (sinceSend >= 1f / GetSendRate())
                {
                    sinceSend = 0f;
                    _peer.SendOutgoingCommands();
                }
                _peer.DispatchIncomingCommands();
                yield return null;
            }
        }

        protected abstract string GetServerAddress();
        protected abstract string GetAppId();
        protected abstract int GetRetryCount();
        protected abstract byte GetChannelId();
        protected abstract int GetTimeoutMs();
        protected abstract byte GetSendRate();
        protected abstract int GetPingIntervalMs();
        protected abstract float GetReconnectDelay();
        protected abstract string GetRegion();
        protected abstract string GetClientName();
        protected abstract int GetMaxQueueSize();
    }
}
