/// <summary>
/// Three launch modes for analytics, numbered 0 to 2: Editor, Launcher and Steam.
/// </summary>
public enum AnalyticsLaunchMode
{
	Editor = 0,
	Launcher = 1,
	Steam = 2
}
