/// <summary>
/// Service request and task with an Execute entry point, answering on completion with a Photon
/// ValidateRobotForBrawlResult.
/// </summary>
internal interface IRobotValidationRequest : 
	Svelto.ServiceLayer.IServiceRequest,
	Svelto.ServiceLayer.IAnswerOnComplete<Services.Web.Photon.ValidateRobotForBrawlResult>, 
	Svelto.Tasks.ITask,
	Svelto.Tasks.IAbstractTask
{
	void Execute();
}
