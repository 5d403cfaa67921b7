/// <summary>
/// Plain holder of five public integer fields, with no behaviour.
/// </summary>
internal sealed class PlayerTargetCommandData
{
    public int jta;
    public int jtb;
    public int jtc;
    public int jtd;
    public int jte;
}
