/// <summary>
/// Message carrying one int.
/// </summary>
internal sealed class ViewRemovedMessage
{
    public int apgp;
}
