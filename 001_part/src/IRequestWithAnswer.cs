/// <summary>
/// Service request and task with an Execute entry point, answering with ResponseData on completion.
/// </summary>
internal interface IRequestWithAnswer : 
	Svelto.ServiceLayer.IServiceRequest,
	Svelto.ServiceLayer.IAnswerOnComplete<ResponseData>, 
	Svelto.Tasks.ITask,
	Svelto.Tasks.IAbstractTask
{
	void Execute();
}
