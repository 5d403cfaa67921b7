/// <summary>
/// Maps a chat colour to a tag string: White gets its own tag, every other value the default.
/// </summary>
internal static class ChatColours
{
    internal enum Colour
    {
        Default,
        White
    }

    public static string GetColourTag(Colour colour)
    {
        return colour == Colour.White ? "[ffffff]" : "[-]";
    }
}
