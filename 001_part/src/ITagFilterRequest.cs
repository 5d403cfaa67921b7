/// <summary>
/// Service request and task configured through one call with lists of included and excluded tag
/// strings.
/// </summary>
internal interface ITagFilterRequest : 
	Svelto.ServiceLayer.IServiceRequest, 
	Svelto.Tasks.ITask, 
	Svelto.Tasks.IAbstractTask
{
	void ApplyTagFilters(System.Collections.Generic.List<string> includedTags, System.Collections.Generic.List<string> excludedTags);
}
