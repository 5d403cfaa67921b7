using System;
using Svelto.ServiceLayer;

internal sealed class ItemsRequest : IServiceRequest, IAnswerOnComplete<ItemsAnswer>
{
    private IServiceAnswer<ItemsAnswer> _answer;

    public IServiceRequest SetAnswer(IServiceAnswer<ItemsAnswer> answer)
    {
        _answer = answer;
        return this;
    }

    public void Execute()
    {
        throw new NotImplementedException();
    }
}
