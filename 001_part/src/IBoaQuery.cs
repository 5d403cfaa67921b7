/// <summary>
/// Service request with an Execute entry point whose completion answer is a BoaResult.
/// </summary>
internal interface IBoaQuery : 
	Svelto.ServiceLayer.IServiceRequest,
	Svelto.ServiceLayer.IAnswerOnComplete<BoaResult>
{
	void Execute();
}
