// Stand-in for Svelto.Factories: builds game objects by cloning prefabs registered under a name.
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Factories
{
    public interface IGameObjectFactory
    {
        GameObject Build(string prefabName);
    }

    public sealed class GameObjectFactory : IGameObjectFactory
    {
        readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        public void RegisterPrefab(GameObject prefab, string prefabName)
        {
            _prefabs[prefabName] = prefab;
        }

        public GameObject Build(string prefabName)
        {
            GameObject prefab;
            if (!_prefabs.TryGetValue(prefabName, out prefab))
            {
                throw new KeyNotFoundException("Svelto.Factories: no prefab registered as \"" + prefabName + "\"");
            }
            return (GameObject)Object.Instantiate(prefab);
        }
    }
}
