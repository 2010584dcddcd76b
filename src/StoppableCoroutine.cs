/*
 * Runs an enumerator as a coroutine on a given MonoBehaviour so that it can be stopped from
 * outside or awaited. Wrapper steps through the enumerator and sets the shared termination flag
 * when it ends. Stop sets that same flag and halts the coroutine, and Wait checks the flag once
 * per frame.
 */
using System.Collections;
using UnityEngine;

public class StoppableCoroutine
{
    private bool _terminated;
    private IEnumerator _coroutineIEnumerator;
    private Coroutine _nestedCoroutine;
    private MonoBehaviour _monoBehaviour;

    public StoppableCoroutine(MonoBehaviour mb, IEnumerator aCoroutineIEnumerator)
    {
        _monoBehaviour = mb;
        _coroutineIEnumerator = aCoroutineIEnumerator;
        _nestedCoroutine = _monoBehaviour.StartCoroutine(Wrapper());
    }

    /// <summary>
    /// With this constructor only Stop sets the flag, so WaitFor waits until Stop is called.
    /// </summary>
    public StoppableCoroutine(MonoBehaviour mb,Coroutine nestedCoroutine)
    {
        _monoBehaviour = mb;
        _nestedCoroutine=nestedCoroutine;
    }

    public Coroutine WaitFor()
    {
        return _monoBehaviour.StartCoroutine(Wait());
    }

    public void Stop()
    { 
        _terminated = true; 
        _monoBehaviour.StopCoroutine(_nestedCoroutine);
    }

    IEnumerator Wrapper()
    {
        while (_coroutineIEnumerator.MoveNext())
        {
            yield return _coroutineIEnumerator.Current;
        }
        _terminated = true;
    }

    IEnumerator Wait()
    {
        while (!_terminated)
        {
            yield return null;
        }
    }
}
