/*
 * Service request that answers with dmu on completion and is finished through Complete.
 */
using Svelto.ServiceLayer;

internal interface IPendingRequest : IServiceRequest, IAnswerOnComplete<dmu>
{
	void Complete();
}
