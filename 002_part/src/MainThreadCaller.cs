/*
 * Records the thread that calls Init as the main thread, keeps one persistent "MainThreadCaller"
 * GameObject with a MainThreadBehaviour, and lets callers enqueue actions onto that behaviour's
 * static queue.
 */
using System;
using System.Threading;
using UnityEngine;

public sealed class MainThreadCaller
{
    private static MainThreadCaller _instance;
    public static MainThreadCaller Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MainThreadCaller();
            }
            return _instance;
        }
    }

    public static bool isCurrentThreadMain
    {
        get
        {
            // Meaningful only after Init has run on the main thread, since it compares against the
            // ID that Init stores.
            return _mainThreadID.Equals(Thread.CurrentThread.ManagedThreadId);
        }
    }

    private static int _mainThreadID;

    public void PushAction(Action action)
    {
        var queue = MainThreadBehaviour.queue;
        queue.Enqueue(action);
    }

    public static void Init()
    {
        _mainThreadID = Thread.CurrentThread.ManagedThreadId;

        var main = GameObject.Find("MainThreadCaller");
        if (main == null)
        {
            main = new GameObject("MainThreadCaller");
        }
        // Keeps the object alive across scene loads.
        GameObject.DontDestroyOnLoad(main);
        // Reuses an existing component so that repeated Init calls don't add duplicates.
        var com = main.GetComponent<MainThreadBehaviour>();
        if (com == null)
        {
            main.AddComponent<MainThreadBehaviour>();
        }
    }
}
