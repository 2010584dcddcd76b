/*
 * Runs actions on the main thread. QueueOnMainThread may be called from any thread (the network's
 * threads among them); Update runs, in order, the actions queued before it began, once per frame.
 * The one instance lives on a GameObject named "Loom" that survives scene loads, made on first use
 * (the first events are dispatched on the main thread, before any network thread exists).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Loom : MonoBehaviour
{
    private static Loom current_;
    private static readonly object lock_ = new object();
    private static readonly Queue<Action> queued_ = new Queue<Action>();

    public static void QueueOnMainThread(Action action)
    {
        lock (lock_)
        {
            queued_.Enqueue(action);
            if (null != current_)
            {
                return;
            }
            var go = new GameObject("Loom");
            DontDestroyOnLoad(go);
            current_ = go.AddComponent<Loom>();
        }
    }

    private void Update()
    {
        int count;
        lock (lock_)
        {
            count = queued_.Count;
        }
        for (int i = 0; i < count; i++)
        {
            Action action;
            lock (lock_)
            {
                action = queued_.Dequeue();
            }
            action();
        }
    }

    private void OnDestroy()
    {
        lock (lock_)
        {
            if (current_ == this)
            {
                current_ = null;
            }
        }
    }
}
