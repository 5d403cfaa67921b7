/// <summary>
/// Plain value type with a bool, an int and a float.
/// </summary>
internal struct WeaponFireEvent
{
    public bool rwr;
    public int rws;
    public float rwt;
}
