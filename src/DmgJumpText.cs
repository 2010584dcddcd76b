/*
 * Shows damage or recovery numbers as a row of sprite glyphs, one per character. Show turns the
 * string into sprite names with BindPic, spawns a JumpWord for each from the HudController pool,
 * and lays them out in a row. It then hops each glyph in turn, floats the whole group up, and
 * finally returns the glyphs and itself to their pools. The atlas passed in must contain a sprite
 * for every prefix-plus-character name that BindPic builds.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;
using LanlaFen.Utils;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.U2D;
using Game.Data;
using pellanix;

public class DmgJumpText : PoolObject
{
    private List<JumpWord> imgList = new List<JumpWord>();
    public void Show(HudController ctr, SpriteAtlas spAtlas,string dmg,DmgTextType selfont = DmgTextType.Normal)
    {
        imgList.Clear();
        var list = BindPic(dmg, selfont);
        // Half of a nominal 32-unit width per glyph, using integer division: 3 glyphs give 48, so
        // 32-wide sprites land at x −48, −16 and 16.
        int w = list.Count * 32/2;
        for (int i = 0; i < list.Count; i++)
        {
            var img = ctr.Spawn<JumpWord>("jumpfont");
            Sprite sp = spAtlas.GetSprite(list[i]);
            // A glyph the pool cannot supply is skipped, but its slot index is still used, so it
            // leaves a gap in the row.
            if(img != null)
            {
                img.transform.SetParent(transform,false);
                img.transform.localPosition = new Vector3(i * sp.rect.width - w, img.transform.localPosition.y, img.transform.localPosition.z);
                img.Show(sp);
                imgList.Add(img);
            }
        }
        // The hop coroutine and the upward float run at the same time; the glyphs start hopping
        // 0.07 s apart.
        StartCoroutine(ani());


        // Cleanup happens only when the 1 s float ends, so glyphs are released together with their
        // parent.
        transform.DOLocalMoveY(50f, 1f, false).OnComplete(() => {
            foreach (var it in imgList)
            {
                it.Despawn();
            }
            imgList.Clear();
            Despawn();
        });
    }

    IEnumerator ani()
    {
        for (var i = 0; i < imgList.Count; i++)
        {
            var im = imgList[i];
            im.transform.DOLocalJump(im.transform.localPosition, 20f, 1, 0.15f, false);
            yield return new WaitForSeconds(0.07f);
        }
    }


    /// <summary>
    /// Builds one sprite name per character of content, each prefixed by the font for selfont. Any
    /// other enum value leaves the prefix empty.
    /// </summary>
    public List<string> BindPic(string content,DmgTextType selfont = DmgTextType.Normal)
    {
        string font_str = string.Empty;
        switch (selfont)
        {
            case DmgTextType.Normal:
                font_str = "font_shanghai_";
                break;
            case DmgTextType.Crit:
                font_str = "font_baoji_";
                break;
            case DmgTextType.RecoverHp:
                font_str = "font_huifu_";
                break;
            case DmgTextType.RecoverMp:
                font_str = "font_shanglan_";
                break;
            case DmgTextType.Posion:
                font_str = "font_zhongdu_";
                break;
        }
        var list = new List<string>();
        var array = content.ToCharArray();
        foreach(var arr in array)
        {
            string n = string.Format("{0}{1}", font_str, arr);
            list.Add(n);
        }
        return list;
    } 
}
