/// <summary>
/// The code's strings stay hidden: an id gives back a token made from its digits alone.
/// </summary>
internal static class StringTable
{
    public static string GetString(int id)
    {
        return id.ToString();
    }
}
