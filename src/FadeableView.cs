/*
 * Component that stores a fade alpha, starting at 1, and a public fade speed; it reads and writes
 * these values but never fades anything itself.
 */
using Svelto.ES.Legacy;
using UnityEngine;

internal sealed class FadeableView : MonoBehaviour, IComponent
{
    public float fadeAwaySpeed = 1f;
    private float _currentAlpha = 1f;

    public float GetCurrentAlpha()
    {
        return _currentAlpha;
    }

    public void SetCurrentAlpha(float alpha)
    {
        _currentAlpha = alpha;
    }

    public float GetFadeAwaySpeed()
    {
        return fadeAwaySpeed;
    }
}
