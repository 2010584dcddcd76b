/*
 * Checks that a MonoSingleton subclass is created on first access, on an object named MainManager,
 * and outlives a scene load. It also checks that DelayHide hides its object only once its delay
 * has run out in simulated time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Project components that lean on the engine's lifecycle; engine state is shared, so this collection runs alone.</summary>
[Collection("engine")]
public class EngineHostTests
{
    public class Probe : pellanix.MonoSingleton<Probe> { }

    [Fact]
    public void SingletonIsReadyAtOnceAndDelayHideHidesAfterItsDelay()
    {
        EngineHost.Reset();
        var probe = Probe.instance;
        Assert.NotNull(probe);
        Assert.Equal("MainManager", probe.gameObject.name);
        EngineHost.Scenes["Next"] = () => { };
        SceneManager.LoadSceneAsync("Next");
        EngineHost.Frame();
        Assert.Same(probe, Probe.instance);

        var go = new GameObject("tip");
        go.AddComponent<DelayHide>().delay = 0.5f;
        go.GetComponent<DelayHide>().Play();
        // 0.4 s stays under the 0.5 s delay; 0.2 s more passes it.
        EngineHost.Run(0.4f, 0.1f);
        Assert.True(go.activeSelf);
        EngineHost.Run(0.2f, 0.1f);
        Assert.False(go.activeSelf);
    }
}
