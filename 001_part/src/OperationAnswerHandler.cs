/*
 * Turns an operation response into a typed result through the subclass's ReadResponse, then hands
 * that result to the answer set by SetAnswer.
 */
using System;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal abstract class OperationAnswerHandler<T> : dgq, IAnswerOnComplete<T>
{
    protected abstract T ReadResponse(OperationResponse response);

    public OperationAnswerHandler(string serviceName, string operationName, int operationCode) : base(serviceName, operationName, operationCode)
    {
    }

    public IServiceAnswer<T> GetAnswer()
    {
        // The `as` cast yields null when the stored answer is not an IServiceAnswer<T>, and
        // OnOperationResponse checks for that.
        return ((aifa) as IServiceAnswer<T>);
    }

    public IServiceRequest SetAnswer(IServiceAnswer<T> answer)
    {
        aifa = answer;
        // Returning this lets the setter be chained onto further request calls.
        return this;
    }

    protected override void OnOperationResponse(OperationResponse response)
    {
        T result;
        // An exception here goes to the error call and ends the method, so succeed is skipped.
        try
        {
            result = ReadResponse(response);
            __n4d18d988fd0b6f12a58272c2();
        }
        catch (Exception errorException)
        {
            __n1c3c54812ee8c08f012ab04e(errorException);
            return;
        }
        if (GetAnswer() != null && GetAnswer().succeed != null)
        {
            GetAnswer().succeed(result);
        }
    }
}

internal sealed class CategorizedItemSize : NonActivableItemDescriptor
{
    public CategorizedItemSize(ItemCategory category, ItemSize size) : base(category, size)
    {
    }
}
