/*
 * A way of loading assets (bundle, project data or network): AssetsManager picks one per path.
 */
using System;
using System.Collections;

namespace pellanix.assets
{
    public interface IAssetLoader
    {
        IEnumerator LoadAssetAsync<T>(string path, Action<T> callback) where T : class;

        void LoadAsset<T>(string path, Action<T> callback) where T : class;
    }
}
