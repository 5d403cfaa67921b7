/// <summary>
/// Lazily created shared instance, returned by vmk, that stores one state string; vmm compares a
/// key with it, so before any SetState only a null key matches.
/// </summary>
internal sealed class GameStateService
{
    private static GameStateService _instance;
    private string _state;

    public static GameStateService vmk()
    {
        if (_instance == null)
        {
            _instance = new GameStateService();
        }
        return _instance;
    }

    public void SetState(string state)
    {
        _state = state;
    }

    public bool vmm(string key)
    {
        return key == _state;
    }
}
