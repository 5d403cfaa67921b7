/// <summary>
/// Three bloom and flare settings: HDR on, HDR off, or fully off.
/// </summary>
public enum BloomAndFlaresModes
{
	HDROn = 0,
	HDROff = 1,
	Off = 2
}
