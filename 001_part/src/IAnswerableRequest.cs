/*
 * Service request that answers with afa on completion and runs through Execute.
 */
using Svelto.ServiceLayer;

internal interface IAnswerableRequest : IServiceRequest, IAnswerOnComplete<afa>
{
	void Execute();
}
