/*
 * Holds camera and mouse input state in public fields that other code sets, and hands it out
 * through query methods.
 */
using UnityEngine;

internal sealed class InputService
{
    public bool cameraControls;
    public Vector3 cameraForward = Vector3.forward;
    public Vector3 cameraRight = Vector3.right;
    public float mouseDeltaX;

    public bool UsesCameraControls()
    {
        return cameraControls;
    }

    public Vector3 Forwards()
    {
        return cameraForward;
    }

    public Vector3 Right()
    {
        return cameraRight;
    }

    /// <summary>
    /// Only the magnitude is compared: with threshold 0.5, a delta of -0.7 gives true, and a delta
    /// of exactly 0.5 gives false.
    /// </summary>
    public bool MouseDeltaExceeds(float threshold)
    {
        return Mathf.Abs(mouseDeltaX) > threshold;
    }

    public float MouseDeltaX()
    {
        return mouseDeltaX;
    }
}
