/*
 * Loads every SpriteAtlas found under the Resources folder "atlas/" and indexes each atlas by its
 * tag. It also indexes each of its sprites by name, so GetSprite can find any sprite by name
 * alone, whichever atlas holds it. LoadAtlas must run before lookups return anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class AtlasMgr : Singleton<AtlasMgr>
{
    private Dictionary<string, SpriteAtlas> m_spriteAtlasDic = new Dictionary<string, SpriteAtlas>();
    private Dictionary<string, Sprite> m_allSpriteDic = new Dictionary<string, Sprite>();

    public void LoadAtlas()
    {
        string atlasPath = "atlas/";
        SpriteAtlas[] spriteAtlases= Resources.LoadAll<SpriteAtlas>(atlasPath);
        for(int i=0;i< spriteAtlases.Length; i++)
        {
            SpriteAtlas sa = spriteAtlases[i];
            // An atlas whose tag was already registered is skipped entirely, but it still reaches
            // UnloadAsset below.
            if (!m_spriteAtlasDic.ContainsKey(sa.tag))
            {
                m_spriteAtlasDic.Add(sa.tag, sa);
                Sprite[] sprites = new Sprite[sa.spriteCount];
                sa.GetSprites(sprites);
                foreach(var sp in sprites)
                {
                    //GetSprites得到的图片名字多了"(clone)"
                    string name = sp.name.Substring(0, sp.name.Length - 7);
                    // The name is the sprite name minus its last seven characters, e.g.
                    // "Icon(Clone)" becomes "Icon". When two atlases share a name, the first
                    // sprite is kept and the clash is logged.
                    if (!m_allSpriteDic.ContainsKey(name))
                    {
                        m_allSpriteDic.Add(name, sp);
                    }
                    else
                    {
                        Debug.LogErrorFormat(" sprite name conflict !!! {0} {1}", name, sa.tag);
                    }
                }
            }
            Resources.UnloadAsset(sa);
        }
    }

    public Sprite GetSprite(string spriteName)
    {
        // An unknown name, or a call before LoadAtlas, returns null.
        if (m_allSpriteDic.ContainsKey(spriteName))
        {
            return m_allSpriteDic[spriteName];
        }
        return null;
    }
}
