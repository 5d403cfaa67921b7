/// <summary>
/// Layer 8 is ground; both masks equal 1 &lt;&lt; 8, which is 256, selecting only that layer.
/// </summary>
internal static class PhysicsLayers
{
    public const int Ground = 8;
    public static int hover = 1 << Ground;
    public static int GroundLayerMask = 1 << Ground;
}
