/*
 * Holds a heat value and an active flag, each read and written only through its pair of accessor
 * methods. It also holds two dispatchers, one for WeaponFireEvent payloads and one for int
 * payloads, both created with this instance as their sender.
 */
using Svelto.ECS.Legacy;

internal sealed class WeaponTriggerState
{
    private readonly Dispatcher<WeaponTriggerState, WeaponFireEvent> _fireEvents;
    private readonly Dispatcher<WeaponTriggerState, int> _heatDepleted;
    private float _heat;
    private bool _active;

    public WeaponTriggerState()
    {
        _fireEvents = new Dispatcher<WeaponTriggerState, WeaponFireEvent>(this);
        _heatDepleted = new Dispatcher<WeaponTriggerState, int>(this);
    }

    public float __n1ee17263c970bbd773bcb60d()
    {
        return _heat;
    }

    public void __na104017a7ba5e6ebab7d554a(float value)
    {
        _heat = value;
    }

    public void __na984a08f77b48a67ea86a361(bool value)
    {
        _active = value;
    }

    public bool __n5b1d3464aee73f01235f70b4()
    {
        return _active;
    }

    /// <summary>
    /// Returns the one dispatcher built in the constructor, so subscribers added through any call
    /// all share it.
    /// </summary>
    public Dispatcher<WeaponTriggerState, WeaponFireEvent> __naae50197ae962e18aebbd5e7()
    {
        return _fireEvents;
    }

    public Dispatcher<WeaponTriggerState, int> __n390e39f45765c4449d9dfbc1()
    {
        return _heatDepleted;
    }
}
