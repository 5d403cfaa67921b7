/// <summary>
/// Message carrying one ViewData.
/// </summary>
internal sealed class ViewAddedMessage
{
    public ViewData tgr;
}
