/// <summary>
/// Names a looping audio event and an audio parameter, both read-only strings.
/// </summary>
internal interface ILoopAudio
{
	string loopAudioEvent { get; }
	string loopAudioParameter { get; }
}
