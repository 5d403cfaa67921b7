/// <summary>
/// Svelto service request, also usable as a task, with an Execute entry point and a completion
/// answer of type AutoRegenHealthSettingsData.
/// </summary>
internal interface IAutoRegenHealthRequest : 
	Svelto.ServiceLayer.IServiceRequest,
	Svelto.ServiceLayer.IAnswerOnComplete<AutoRegenHealthSettingsData>,
	Svelto.Tasks.ITask,
	Svelto.Tasks.IAbstractTask
{
	void Execute();
}
