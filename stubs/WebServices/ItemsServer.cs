// Stand-in for the game's web services: answers the items request from the items data file beside the running program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace WebServices
{
    public static class ItemsServer
    {
        /// <summary>Each item category's settings by name, read from Data/items.json.</summary>
        public static Dictionary<string, Dictionary<string, float>> GetItems()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Data", "items.json");
            return JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, float>>>(File.ReadAllText(file));
        }
    }
}
