/*
 * A pooled single glyph image that resizes itself to its sprite.
 */
using LanlaFen.Utils;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class JumpWord : PoolObject
{
    public Image img;
    public void Show(Sprite sp)
    {
        img.sprite = sp;
        img.SetNativeSize();
    }
}
