/// <summary>
/// Starts full and is drained by the overheat engine; the normalised value is the value over the
/// capacity.
/// </summary>
internal sealed class HeatGauge
{
    private readonly float _capacity;
    private float _value;
    private bool _flag;

    public HeatGauge(float capacity)
    {
        _capacity = capacity;
        _value = capacity;
    }

    public float __nf688cbfb0447f93440dd1ee9()
    {
        return _value;
    }

    public void __ne9c0cf7ab1cf2cedf7668964(float value)
    {
        _value = value;
    }

    public float __n763431974ea7a92494e1a79a()
    {
        return _value / _capacity;
    }

    public void __n5b2724059d38e0909627f80a(bool value)
    {
        _flag = value;
    }

    public bool GetFlag()
    {
        return _flag;
    }
}
