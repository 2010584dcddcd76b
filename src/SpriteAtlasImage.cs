/*
 * Loads a named sprite from a sprite atlas asynchronously and assigns it through the GrayImage
 * setter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using pellanix;
using pellanix.assets;

/// <summary>
/// 从图集中获取图片的Image
/// </summary>
public class SpriteAtlasImage : GrayImage
{
    public void SetSpriteName(string spriteName, string spriteAtlasName) {
        // An empty name clears the sprite, which makes the image transparent.
        if (string.IsNullOrEmpty(spriteName)) {
            Sprite = null;
            return;
        }

        // No load happens when the current sprite already has the requested name.
        if (Sprite == null || Sprite.name != spriteName) {
            string spriteAtlasPath = FilePathTools.GetSpriteAtlasPath(spriteAtlasName);
            MonoSingleton<AssetsManager>.instance.LoadAssetAsync<SpriteAtlas>(spriteAtlasPath, (sa) => {
                Sprite = sa.GetSprite(spriteName);
            });
        }
    }
}
