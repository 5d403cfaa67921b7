using System.Collections.Generic;

internal sealed class HealCubesRequest
{
    public readonly Dictionary<int, Dictionary<uint, uint>> healedCubes = new Dictionary<int, Dictionary<uint, uint>>();

    public void ttn(Dictionary<int, Dictionary<uint, uint>> healedCubes)
    {
        this.healedCubes.Clear();
        foreach (KeyValuePair<int, Dictionary<uint, uint>> player in healedCubes)
        {
            this.healedCubes.Add(player.Key, new Dictionary<uint, uint>(player.Value));
        }
    }
}
