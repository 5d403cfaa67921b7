/*
 * Keeps a map from raw id to type data and, beside it, an item descriptor for each type that has
 * an item category. ReadTypeData loads the map from JSON, with public fields included and enums
 * readable by name. SetTypeData then replaces the map and rebuilds the descriptors, choosing
 * activable or non-activable by the type's activable flag. Lookups by id index the map directly,
 * so an unknown id throws, whereas GetItemDescriptorOf returns null for a type without an item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

/// <summary>
/// Answers every cube type question from the type data given to SetTypeData, keyed by raw id.
/// </summary>
internal sealed class CubeTypeRegistry : ICubeTypeRegistry
{
    /// <summary>
    /// SetTypeData stores the caller's dictionary itself, so later edits to it show up in lookups
    /// but not in the already built descriptors.
    /// </summary>
    private Dictionary<uint, CubeTypeData> _typeData = new Dictionary<uint, CubeTypeData>();
    private readonly Dictionary<uint, ItemDescriptor> _itemDescriptors = new Dictionary<uint, ItemDescriptor>();

    /// <summary>
    /// Reads the type data from a JSON file beside the program: raw id to type data.
    /// </summary>
    internal static Dictionary<uint, CubeTypeData> ReadTypeData(string file)
    {
        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        options.Converters.Add(new JsonStringEnumConverter());
        // The path is resolved against the program's base directory, not the working directory; a
        // missing file or malformed JSON throws.
        return JsonSerializer.Deserialize<Dictionary<uint, CubeTypeData>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)), options);
    }

    public List<CubeTypeID> GetAllTypeIds()
    {
        // The order follows the dictionary's enumeration, and GetItemDescriptor's index depends on
        // that order.
        return _typeData.Keys.Select(id => new CubeTypeID(id)).ToList();
    }

    public void SetTypeData(Dictionary<uint, CubeTypeData> typeData)
    {
        _typeData = typeData;
        // Cleared first so descriptors from an earlier type set do not linger.
        _itemDescriptors.Clear();
        foreach (KeyValuePair<uint, CubeTypeData> pair in typeData)
        {
            CubeTypeData data = pair.Value;
            if (data.itemCategory.HasValue)
            {
                _itemDescriptors.Add(pair.Key, data.activable
                    ? new ActivableItemDescriptor(data.itemCategory.Value, data.itemSize)
                    : new NonActivableItemDescriptor(data.itemCategory.Value, data.itemSize));
            }
        }
    }

    public CubeTypeData GetTypeData(CubeTypeID typeId)
    {
        return _typeData[typeId.ID];
    }

    /// <summary>
    /// The type whose prefab the cube's GameObject is named after.
    /// </summary>
    public CubeTypeID GetTypeIdOf(GameObject cube)
    {
        // First throws if no prefab name matches; if several match, the first in enumeration order
        // wins.
        return new CubeTypeID(_typeData.First(pair => pair.Value.prefabName == cube.name).Key);
    }

    public bool IsBuildable(CubeTypeID typeId)
    {
        return GetTypeData(typeId).buildable;
    }

    /// <summary>
    /// The item descriptor of the type at this position in GetAllTypeIds.
    /// </summary>
    public ItemDescriptor GetItemDescriptor(int index)
    {
        // Builds a new id list on each call; an index outside 0..count-1 throws, and a type
        // without an item gives null.
        return GetItemDescriptorOf(GetAllTypeIds()[index]);
    }

    public bool IsDestructible(CubeTypeID typeId)
    {
        return GetTypeData(typeId).destructible;
    }

    public BuildVisibility GetVisibility(CubeTypeID typeId)
    {
        return GetTypeData(typeId).visibility;
    }

    public int GetHitPoints(uint rawId)
    {
        return _typeData[rawId].hitPoints;
    }

    public float GetWeight(uint rawId)
    {
        return _typeData[rawId].weight;
    }

    public uint ToRawId(CubeTypeID typeId)
    {
        return typeId.ID;
    }

    public ItemDescriptor GetItemDescriptorOf(CubeTypeID typeId)
    {
        ItemDescriptor descriptor;
        _itemDescriptors.TryGetValue(typeId.ID, out descriptor);
        return descriptor;
    }

    public bool IsValidRawId(uint rawId)
    {
        return _typeData.ContainsKey(rawId);
    }

    public uint GetTypeValue(CubeTypeID typeId)
    {
        return GetTypeData(typeId).value;
    }
}
