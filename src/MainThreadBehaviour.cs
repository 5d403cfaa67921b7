/*
 * Other threads enqueue actions on the static concurrent queue, and Update drains it every frame,
 * so queued work runs on Unity's main thread. An exception from one action leaves the rest queued
 * for later frames.
 */
using System;
using System.Collections.Concurrent;
using UnityEngine;

internal sealed class MainThreadBehaviour : MonoBehaviour
{
    public static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

    private void Update()
    {
        Action action;
        while (queue.TryDequeue(out action))
        {
            action();
        }
    }
}
