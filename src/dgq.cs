/*
 * An abstract base for single-operation Photon requests that also acts as its peer's listener, so
 * its callbacks arrive during the per-frame servicing that Execute starts. A subclass ends the
 * request by calling one of the two protected completion methods; the second of these also logs an
 * exception, and status failures use it too. Events from the server are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal abstract class dgq : IServiceRequest, IPhotonPeerListener
{
    protected object aifa;
    protected readonly string serviceName;
    protected readonly string operationName;
    protected readonly int operationCode;

    private PhotonPeer _peer;
    /// <summary>
    /// Execute clears this flag, and the servicing loop checks it once per frame, so servicing
    /// stops on the frame after a completion method sets it.
    /// </summary>
    private bool _done;

    protected dgq(string serviceName, string operationName, int operationCode)
    {
        this.serviceName = serviceName;
        this.operationName = operationName;
        this.operationCode = operationCode;
    }

    protected abstract void OnOperationResponse(OperationResponse response);

    protected void __n4d18d988fd0b6f12a58272c2()
    {
        _done = true;
    }

    protected void __n1c3c54812ee8c08f012ab04e(Exception exception)
    {
        _done = true;
        Utility.Console.LogException(exception);
    }

    /// <summary>
    /// Connects to the server at the service's address, sends the operation once connected and hands its
    /// response to OnOperationResponse; the peer is serviced every frame until then.
    /// </summary>
    public void Execute()
    {
        _done = false;
        _peer = new PhotonPeer(this, ConnectionProtocol.Tcp);
        _peer.Connect(serviceName);
        TaskRunner.Instance.Run(ServicePeer());
    }

    private IEnumerator ServicePeer()
    {
        while (!_done)
        {
            // Outgoing commands are sent before incoming ones are dispatched, so a request queued
            // from a dispatched callback goes out on the next frame.
            _peer.SendOutgoingCommands();
            _peer.DispatchIncomingCommands();
            yield return null;
        }
    }

    void IPhotonPeerListener.OnStatusChanged(StatusCode statusCode)
    {
        if (statusCode == StatusCode.Connect)
        {
            // The operation code is narrowed to byte, so a value of 258 would be sent as 2. The
            // request carries no parameters and is sent reliably on channel 0.
            _peer.SendOperation(new OperationRequest { OperationCode = (byte)operationCode, Parameters = new Dictionary<byte, object>() }, true, 0);
        }
        else
        {
            // Any status other than Connect ends the request with a logged message made of the
            // operation name and the status name.
            __n1c3c54812ee8c08f012ab04e(new Exception(operationName + " " + statusCode));
        }
    }

    void IPhotonPeerListener.OnOperationResponse(OperationResponse operationResponse)
    {
        OnOperationResponse(operationResponse);
    }

    void IPhotonPeerListener.OnEvent(EventData eventData)
    {
    }
}
