/*
 * Renders a grid of buff icons: each BuffItem shows one buff's icon and a caption, and
 * BuffItemGird rebuilds the whole set from a frame's buff list.
 */
using cfg; 
using Game.Data;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using pellanix;
using LanlaFen.Utils;
using UnityEngine.U2D;
using DG.Tweening;

public class BuffItem : MonoBehaviour
{
    public ItemCell _icon;
    public Text _text;

    private void Awake()
    {

    }

    public void InitBuffItem(BattleRenderBuff data,string content)
    {
        _icon.SetData(data);
        _text.text = content;
    }
}

public class BuffItemGird : GameObjectPool
{
    private UpdateBuffFrameData data;
    private UnityEngine.U2D.SpriteAtlas atlas;
    public void SetAtlas(UnityEngine.U2D.SpriteAtlas sp)
    {
        atlas = sp;
    }
    /// <summary>
    /// Returns every pooled item to idle before spawning, so buffs that were in the previous list
    /// and are gone now no longer show; each buff's caption is its Floor value as text.
    /// </summary>
    public void InitBuffGird(UpdateBuffFrameData d)
    {
        data = d;
        resetAllTarget();
        foreach(BattleRenderBuff it in data.BuffList)
        {
            BuffItem itm = getIdleTarget<BuffItem>();
            itm.InitBuffItem(it, it.Floor.ToString());
        }
    }
}
