/*
 * MonoBehaviour holding one four-component digital input vector, which other code sets.
 */
using UnityEngine;

internal sealed class DigitalInputState : MonoBehaviour
{
    public Vector4 digitalInput;
}
