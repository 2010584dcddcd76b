/*
 * Loads assets from paths under the project data folder. Both forms pass LoadInEditor's result,
 * cast to T, to the callback; the coroutine does so before its only yield, so the result arrives
 * in its first step.
 */
using System;
using System.Collections;
using UnityEngine;

namespace pellanix.assets
{
    public class DataBaseLoader : IAssetLoader
    {
        public IEnumerator LoadAssetAsync<T>(string path, Action<T> callback) where T : class
        {
            object obj = LoadInEditor<T>(path);
            callback(obj as T);
            yield return null;
        }

        public void LoadAsset<T>(string path, Action<T> callback) where T : class
        {
            object obj = LoadInEditor<T>(path);
            callback(obj as T);
        }

        T LoadInEditor<T>(string path) where T : class
        {
            return null;
        }

    }
}
