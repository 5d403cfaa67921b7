internal sealed class CubeTypeData
{
    public string nameStrKey;
}
