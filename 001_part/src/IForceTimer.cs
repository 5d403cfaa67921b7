/// <summary>
/// Force timing state: elapsed time from a method, plus writable acceleration percent and start
/// time.
/// </summary>
internal interface IForceTimer
{
	float GetElapsedTime();
	float accelerationPercent { get; set; }
	float startApplyForceTime { get; set; }
}
