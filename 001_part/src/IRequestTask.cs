/*
 * Service request and task that answers with bdv on completion and runs through Execute.
 */
using Svelto.ServiceLayer;
using Svelto.Tasks;

internal interface IRequestTask : IServiceRequest, IAnswerOnComplete<bdv>, ITask, IAbstractTask
{
	void Execute();
}
