/*
 * Fields set in the inspector feed the getters. The three private flags all start false and change
 * only through ToggleMinimap and the two setters.
 */
using Simulation;
using UnityEngine;

/// <summary>
/// The minimap's zoom, ping and cursor state, set by the program and read by the engines.
/// </summary>
internal sealed class MinimapController : MonoBehaviour, IMinimapController
{
    public float zoomedMapFactor = 2f;
    public float closeTime;
    public float halfMapSize;
    public float mapScale = 1f;
    public string[] pingIndicatorNames = new string[0];
    public Vector2 pixelOffset;
    public Texture2D defaultMouseCursor;
    public Texture2D pingMouseCursor;
    private bool _isZoomed;
    private bool _isPingContextActive;
    private bool _canPing;

    public bool GetIsMinimapZoomed()
    {
        return _isZoomed;
    }

    public bool GetIsPingContextActive()
    {
        return _isPingContextActive;
    }

    public float GetZoomedMapFactor()
    {
        return zoomedMapFactor;
    }

    public float GetCloseTime()
    {
        return closeTime;
    }

    /// <summary>
    /// Multiplies the half size by the scale: halfMapSize 50 with mapScale 1.5 gives 75, and the
    /// default scale of 1 leaves it unchanged.
    /// </summary>
    public float GetScaledHalfMapSize()
    {
        return halfMapSize * mapScale;
    }

    public float GetUnscaledHalfMapSize()
    {
        return halfMapSize;
    }

    public bool GetCanPing()
    {
        return _canPing;
    }

    /// <summary>
    /// The ping type's integer value indexes the array directly. With the default empty array, any
    /// type throws IndexOutOfRangeException, so the array needs one entry for each ping type used.
    /// </summary>
    public string GetPingIndicatorNameOfType(PingType pingType)
    {
        return pingIndicatorNames[(int)pingType];
    }

    public Vector2 GetPixelOffset()
    {
        return pixelOffset;
    }

    public Texture2D GetDefaultMouseCursor()
    {
        return defaultMouseCursor;
    }

    public Texture2D GetPingMouseCursor()
    {
        return pingMouseCursor;
    }

    public void SetIsPingContextActive(bool active)
    {
        _isPingContextActive = active;
    }

    public void SetCanPing(bool canPing)
    {
        _canPing = canPing;
    }

    /// <summary>
    /// Each call flips the zoom flag, so two calls put it back where it was.
    /// </summary>
    public void ToggleMinimap()
    {
        _isZoomed = !_isZoomed;
    }
}
