// Stand-in for the Fabric audio middleware's event manager: keeps the last value set for each event and parameter.
using System.Collections.Generic;
using UnityEngine;

namespace Fabric
{
    public class EventManager
    {
        private static readonly EventManager _instance = new EventManager();
        private readonly Dictionary<string, float> _parameters = new Dictionary<string, float>();

        public static EventManager Instance
        {
            get { return _instance; }
        }

        public void SetParameter(string eventName, string parameterName, float value, GameObject parentGameObject)
        {
            _parameters[eventName + "/" + parameterName] = value;
        }

        public float GetParameter(string eventName, string parameterName)
        {
            float value;
            return _parameters.TryGetValue(eventName + "/" + parameterName, out value) ? value : 0f;
        }
    }
}
