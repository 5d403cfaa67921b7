/*
 * Mutable record of four visibility-related flags, an owner reference and a Bounds box.
 */
using UnityEngine;

internal sealed class CullData
{
    public bool IsVisible;
    public bool IsEnabled;
    public bool IsInFrustum;
    public bool IsDirty;
    public SceneOwner Owner;
    public Bounds Bounds;
}
