/// <summary>
/// Controller base: Subscribe and Unsubscribe default to no-ops; subclasses must answer
/// IsModalScreen.
/// </summary>
internal abstract class ControllerBase
{
    internal virtual void Subscribe()
    {
    }

    internal virtual void Unsubscribe()
    {
    }

    internal abstract bool IsModalScreen(GuiScreens screen);
}
