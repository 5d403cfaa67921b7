/// <summary>
/// Holds two chars, set from the constructor's typed and letter arguments.
/// </summary>
internal sealed class CharPairRule
{
    public char hcm;
    public char hcn;

    public CharPairRule(char typed, char letter)
    {
        hcm = typed;
        hcn = letter;
    }
}
