/*
 * Process-wide table of MachineData keyed by a uint id, held in a public static mutable field that
 * every caller shares.
 */
using System.Collections.Generic;

internal static class MachineStore
{
    public static Dictionary<uint, MachineData> machines = new Dictionary<uint, MachineData>();
}
