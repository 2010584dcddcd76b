/*
 * Spawns pooled HUD popups under a given parent and picks the kind of popup from a HudInfo. Hurt
 * info with Normal damage gets a plain DmgNormalText. Crit, recovery and poison values get a
 * DmgJumpText, which draws its glyphs from this controller's pool and the atlas given to SetAtlas,
 * so SetAtlas must be called before those appear. BuffTip and StatusTip each spawn their own item
 * at the parent's origin. The Normal and BuffAttr HUD types have no case and show nothing.
 */
using UnityEngine;
using LanlaFen.Utils;
using UnityEngine.U2D;

public enum HUDType
{
    Normal,
    Hurt,
    BuffAttr,
    BuffTip,
    StatusTip,
}

public class HudController : EasyObjectPool
{
    private SpriteAtlas atlas;
    public HudController()
    {
    }
    public void SetAtlas(SpriteAtlas sp)
    {
        atlas = sp;
    }
    public void ShowHud(Transform parent, HudInfo info)
    {
        // Whenever Spawn returns null, that popup is skipped.
        switch (info.HudType)
        {
            case HUDType.Hurt:
                switch (info.DmgType)
                {
                    case DmgTextType.Normal:
                        // The names passed to Spawn are pool keys and must match pools set up by
                        // the base class.
                        var t = Spawn<DmgNormalText>("dmg_normal_text");
                        if (t != null)
                        {
                            t.transform.SetParent(parent, false);
                            t.Show(info.Content);
                        }
                        break;
                    case DmgTextType.Crit:
                    case DmgTextType.RecoverHp:
                    case DmgTextType.RecoverMp:
                    case DmgTextType.Posion:
                        var jt = Spawn<DmgJumpText>("dmg_jump_text");
                        if(jt != null)
                        {
                            jt.transform.SetParent(parent, false);
                            // Passes this controller so the jump text can spawn its own glyph
                            // objects from the same pools.
                            jt.Show(this, atlas, info.Content, info.DmgType);
                        }
                        break;
                }
                break;
           case HUDType.BuffTip:
                BuffTipItem b = Spawn<BuffTipItem>("buffTip_hud");
                if( b!= null)
                {
                    b.transform.SetParent(parent, false);
                    b.transform.localPosition = Vector3.zero;
                    b.Show(info.Content,info.FontColor);
                }
                break;
            case HUDType.StatusTip:
                StatusTipItem s = Spawn<StatusTipItem>("statusTip_hud");
                if (s != null)
                {
                    s.transform.SetParent(parent, false);
                    s.transform.localPosition = Vector3.zero;
                    s.InitItem(info.HudStatePic);
                }
                break;
        }   
    }
    protected override void CreatePools()
    {
        base.CreatePools();
    }
}
