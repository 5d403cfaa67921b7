/// <summary>
/// Cone damage settings: a writable damage radius plus a read-only cone angle and count of
/// additional hits.
/// </summary>
internal interface IConeDamage
{
	float damageRadius { get; set; }
	float coneAngle { get; }
	int additionalHits { get; }
}
