/// <summary>
/// Trail access: its GameObject and TrailRenderer, width get and set, length, and an active flag
/// with getter and setter.
/// </summary>
internal interface ITrailEmitter
{
	UnityEngine.GameObject GetTrailObject();
	UnityEngine.TrailRenderer GetTrail();
	float GetTrailWidth();
	void SetTrailWidth(float width);
	float GetTrailLength();
	bool IsTrailActive();
	void SetTrailActive(bool active);
}
