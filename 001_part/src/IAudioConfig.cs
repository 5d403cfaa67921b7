/// <summary>
/// Exposes one string setting, noFireAudio, for audio configuration.
/// </summary>
internal interface IAudioConfig
{
	string noFireAudio { get; }
}
