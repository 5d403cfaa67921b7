/// <summary>
/// Static holder for the current GUI screen, shared process-wide; it keeps the enum's default value
/// until SetCurrentScreen runs.
/// </summary>
internal static class ScreenManager
{
    private static GuiScreens _currentScreen;

    public static GuiScreens GetCurrentScreen()
    {
        return _currentScreen;
    }

    public static void SetCurrentScreen(GuiScreens screen)
    {
        _currentScreen = screen;
    }
}
