/*
 * Service request that answers with a SessionCreationResponseCode and is finished by calling
 * Complete.
 */
using Services.Web.Photon;
using Svelto.ServiceLayer;

internal interface ISessionCreationRequest : IServiceRequest, IAnswerOnComplete<SessionCreationResponseCode>
{
	void Complete();
}
