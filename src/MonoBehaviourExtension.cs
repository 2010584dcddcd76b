/*
 * Starts a coroutine on any MonoBehaviour as a StoppableCoroutine that can be stopped or awaited.
 */
using System.Collections;
using UnityEngine;

public static class MonoBehaviourExtension
{
    public static StoppableCoroutine StartCoroutineEx(this MonoBehaviour mb, IEnumerator coroutine)
    {
        return new StoppableCoroutine(mb, coroutine);
    }
}
