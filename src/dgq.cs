using System;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal abstract class dgq : IServiceRequest
{
    protected object aifa;
    protected readonly string serviceName;
    protected readonly string operationName;
    protected readonly int operationCode;

    protected dgq(string serviceName, string operationName, int operationCode)
    {
        this.serviceName = serviceName;
        this.operationName = operationName;
        this.operationCode = operationCode;
    }

    protected abstract void OnOperationResponse(OperationResponse response);

    protected void __n4d18d988fd0b6f12a58272c2()
    {
        throw new NotImplementedException();
    }

    protected void __n1c3c54812ee8c08f012ab04e(Exception exception)
    {
        throw new NotImplementedException();
    }

    public void Execute()
    {
        throw new NotImplementedException();
    }
}
