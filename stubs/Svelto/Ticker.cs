// Stand-in for Svelto's legacy ticker: a hidden MonoBehaviour calls every ITickable's Tick(Time.deltaTime) once per frame.
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Ticker.Legacy
{
    public interface ITickableBase
    {
    }

    public interface ITickable : ITickableBase
    {
        void Tick(float deltaSec);
    }

    public sealed class UnityTicker
    {
        readonly TickerBehaviour _behaviour;

        public UnityTicker()
        {
            GameObject host = new GameObject("Svelto.Ticker");
            Object.DontDestroyOnLoad(host);
            _behaviour = host.AddComponent<TickerBehaviour>();
        }

        public void Add(ITickableBase tickable)
        {
            if (!_behaviour.tickables.Contains(tickable))
            {
                _behaviour.tickables.Add(tickable);
            }
        }

        public void Remove(ITickableBase tickable)
        {
            _behaviour.tickables.Remove(tickable);
        }
    }

    sealed class TickerBehaviour : MonoBehaviour
    {
        internal readonly List<ITickableBase> tickables = new List<ITickableBase>();

        void Update()
        {
            float deltaSec = Time.deltaTime;
            foreach (ITickableBase item in tickables.ToArray())
            {
                ITickable tickable = item as ITickable;
                // One removed by an earlier Tick this frame is skipped.
                if (tickable != null && tickables.Contains(item))
                {
                    tickable.Tick(deltaSec);
                }
            }
        }
    }
}
