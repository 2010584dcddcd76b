/*
 * Shows one combat skill button. It renders the skill icon, an optional secondary tag icon from
 * the "Icon_Skills" atlas, a cooldown mask and a lock icon. UpdateSkillItem binds a
 * BattleRenderGest. Update then polls it every frame, so cooldown and lock state follow changes to
 * that object without further calls. Set Entity before or after binding so the lock icon can be
 * computed.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Game.Data;
using pellanix;
using static GameLog;
using pellanix.assets;
using DG.Tweening;
using UnityEngine.U2D;

public class SkillItem : MonoBehaviour
{
    public Image bg;
    public ItemCell skillIcon;
    public Image mask;
    public Image zhaoshiIcon;

    public Image LockIcon;
    private BattleRenderGest data;
    /// <summary>
    /// Valid only after UpdateSkillItem has bound data.
    /// </summary>
    public int GestUID
    {
        get { return data.GestUID; }
    }

    public BattleRenderEntity Entity
    {
        get;set;
    }

    private SpriteAtlas atlas;

    public void UpdateSkillItem(BattleRenderGest gest)
    {
        this.data = gest;
        var gestdata = GestData.Create(11, gest.GestID, gest.CurLv, gest.CurLayer, 0);
        skillIcon.SetData(gestdata);

        // The atlas loads once, on first use; until the async load finishes, the tag icon keeps
        // its previous state.
        if(atlas == null)
        {
            string icp = FilePathTools.GetSpriteAtlasPath("Icon_Skills");
            AssetsManager.instance.LoadAssetAsync<SpriteAtlas>(icp, (sa) =>
            {
                atlas = sa;
                // Uses the captured gest, so the tag matches the call that started the load.
                string stag = GameDef.ZhaoShiTagToSkillIcon(gest.ZhaoshiTag);
                if (string.IsNullOrEmpty(stag))
                {
                    zhaoshiIcon.gameObject.SetActive(false);
                }
                else
                {
                    zhaoshiIcon.gameObject.SetActive(true);
                    zhaoshiIcon.sprite = atlas.GetSprite(stag);
                }
            });
        }
        else
        {
            string stag = GameDef.ZhaoShiTagToSkillIcon(gest.ZhaoshiTag);
            if (string.IsNullOrEmpty(stag))
            {
                zhaoshiIcon.gameObject.SetActive(false);
            }
            else
            {
                zhaoshiIcon.gameObject.SetActive(true);
                zhaoshiIcon.sprite = atlas.GetSprite(stag);
            }
        }

        // The lock shows when the entity's flag and the skill's value share any set bit, e.g.
        // 0b0110 & 0b0100 gives a nonzero result.
        if(Entity != null)
            LockIcon.gameObject.SetActive((Entity.FengZhaoFlag & (int)gest.FengZhaoVal) > 0);
    }

    /// <summary>
    /// Moves up to local y 20 over 0.2 s with InCirc easing, then rewinds the tween to the start
    /// position.
    /// </summary>
    public void Shake()
    {
        Sequence s = DOTween.Sequence();
        Tweener a = transform.DOLocalMoveY(20f, 0.2f,false).SetEase(Ease.InCirc);
        a.OnComplete(()=> {
            a.Rewind();
        });
    }

    void Update()
    {
        if (data != null)
        {
            if (data.Active)
            {
                if (data.CanUse)
                {
                    mask.gameObject.SetActive(false);
                }
                else
                {
                    mask.gameObject.SetActive(true);
                    // The mask covers the share of the cooldown that is left: CD 10 with RemainCD
                    // 4 gives a fill of 0.4.
                    var fA = (float)(data.RemainCD * 1f / data.CD);
                    mask.fillAmount = fA;
                }
            }
            else
            {
                // An inactive skill is fully covered.
                mask.fillAmount = 1f;
                mask.gameObject.SetActive(true);
            }

            if (Entity != null)
                LockIcon.gameObject.SetActive((Entity.FengZhaoFlag & (int)data.FengZhaoVal) > 0);
        }
    }
}
