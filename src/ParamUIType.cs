/// <summary>
/// UI element kinds: screen, button, tab, key, category, cube and robot.
/// </summary>
internal enum ParamUIType
{
    Screen,
    Button,
    Tab,
    Key,
    Category,
    Cube,
    Robot
}
