/// <summary>
/// Current and previous stopped flags, both readable and writable.
/// </summary>
internal interface IStoppableState
{
	bool stopped { get; set; }
	bool previousStoppedState { get; set; }
}
