/*
 * Service request that answers with eix on completion and is finished by calling Complete.
 */
using Svelto.ServiceLayer;

internal interface IDataRequest : IServiceRequest, IAnswerOnComplete<eix>
{
	void Complete();
}
