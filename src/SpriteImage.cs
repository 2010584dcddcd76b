/*
 * Loads a sprite by asset path asynchronously and assigns it through the GrayImage setter.
 */
using UnityEngine;
using UnityEngine.UI;
using pellanix;
using pellanix.assets;

/// <summary>
/// 按路径加载图片的Image
/// </summary>
public class SpriteImage : GrayImage
{
    public void SetPath(string path) {
        MonoSingleton<AssetsManager>.instance.LoadAssetAsync<Sprite>(path, (sp) => {
            Sprite = sp;
        });
    }
}
