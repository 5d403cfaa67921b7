using System.Collections.Generic;

internal sealed class HealCubesRequest
{
    public Dictionary<int, Dictionary<uint, uint>> healedCubes;

    public void ttn(Dictionary<int, Dictionary<uint, uint>> healedCubes)
    {
        // A new copy each time, so what was sent before stays as it was.
        this.healedCubes = new Dictionary<int, Dictionary<uint, uint>>();
        foreach (KeyValuePair<int, Dictionary<uint, uint>> player in healedCubes)
        {
            this.healedCubes.Add(player.Key, new Dictionary<uint, uint>(player.Value));
        }
    }
}
