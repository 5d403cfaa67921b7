// Stand-in for Unity's Time and player loop. PlayerLoop is this stand-in's own hook for the host (Unity has no such API): it runs one frame or empties the scene.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class PlayerLoop
    {
        // One frame of one fixed step: Start where due, FixedUpdate, the Rigidbody step, then Update.
        public static void RunFrame()
        {
            Time.deltaTime = Time.fixedDeltaTime = 0.02f;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            List<Component> all = Snapshot();
            foreach (Component c in all)
            {
                if (c is MonoBehaviour b && !b.started && b.Due)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            Call(all, "FixedUpdate");
            foreach (Component c in all)
            {
                if (c is Rigidbody body && !body.destroyed && body.gameObject.activeInHierarchy)
                {
                    body.Step(Time.fixedDeltaTime);
                }
            }
            Call(all, "Update");
        }

        // Destroys every live GameObject (OnDestroy is called) so the next run starts from an empty scene.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.live.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            GameObject.live.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
        }

        static List<Component> Snapshot()
        {
            var all = new List<Component>();
            foreach (GameObject go in GameObject.live.ToArray())
            {
                all.AddRange(go.components);
            }
            return all;
        }

        static void Call(List<Component> all, string method)
        {
            foreach (Component c in all)
            {
                if (c is MonoBehaviour b && b.started && b.Due)
                {
                    b.Call(method);
                }
            }
        }
    }
}
