/// <summary>
/// Service request taking an int parameter, with an Execute entry point and an IntResult completion
/// answer.
/// </summary>
internal interface IIntServiceRequest : 
	Svelto.ServiceLayer.IServiceRequest<int>,
	Svelto.ServiceLayer.IAnswerOnComplete<IntResult>,
	Svelto.ServiceLayer.IServiceRequest
{
	void Execute();
}
