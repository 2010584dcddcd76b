/*
 * Declares small contracts used across the client: a classification string, a runnable guide step,
 * the display fields of an item cell, platform install and tip hooks, and scene loading.
 */
using System;
using UnityEngine.SceneManagement;

public interface IClassifyData
{
    string Classify { get; }
}

public interface IGuideStep
{
    void Excute();
}

public interface IItemCellData
{
    string SpriteAtlasName { get; }
    string SpriteName { get; }
    string FrameName { get; }
    float IconScale { get; }
    string Text { get; }
    string Desc { get; }
    string Name { get; }
}

public interface IPlatformTools
{
    void Install(string path);
    void ShowTips(string content);
}

public interface ISceneManager
{
    /// <summary>
    /// Both overloads default to the Loading transition, single mode, zero delay and no completion
    /// callback. One takes a SceneEnum and the other a scene name.
    /// </summary>
    void LoadScene(SceneEnum to, SceneEnum transition = SceneEnum.Loading, LoadSceneMode mode = LoadSceneMode.Single, float delay = 0f, Action onLoadComplate = null);
    void LoadScene(string to, SceneEnum transition = SceneEnum.Loading, LoadSceneMode mode = LoadSceneMode.Single, float delay = 0f, Action onLoadComplate = null);
    void UnLoadScene(string scene);
}
