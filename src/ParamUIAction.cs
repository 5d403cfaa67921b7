/// <summary>
/// UI actions: open, click, key press, remove click, cart emptying and search.
/// </summary>
internal enum ParamUIAction
{
    Open,
    Clicked,
    KeyPress,
    RemoveClicked,
    EmptyCart,
    Search
}
