using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace ChatServiceLayer.Photon
{
    internal abstract class PhotonChatClientBase
    {
        private readonly ConnectionProtocol _protocol;
        private readonly List<EventHandler> _stateChangedHandlers = new List<EventHandler>();

        protected PhotonChatClientBase(ConnectionProtocol protocol)
        {
            _protocol = protocol;
        }

        protected bool IsPeerConnected()
        {
            throw new NotImplementedException();
        }

        protected bool IsPeerConnecting()
        {
            throw new NotImplementedException();
        }

        protected List<EventHandler> GetStateChangedHandlers()
        {
            return _stateChangedHandlers;
        }

        protected void ConnectToServer()
        {
            throw new NotImplementedException();
        }

        protected bool SendOperation(OperationRequest request, bool sendReliable)
        {
            throw new NotImplementedException();
        }

        public virtual void OnEvent(EventData eventData)
        {
        }

        public virtual void OnOperationResponse(OperationResponse operationResponse)
        {
        }

        protected virtual void OnClosed()
        {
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
