/*
 * Changes one of the owner's gesture cooldown fields in ExtraSys while attached: OnSet adds
 * gestCDPer to the field chosen by zhaoshiTag and OffSet subtracts it again. Both sides add and
 * subtract rather than assign, so several such abilities on one owner stack up and each removes
 * only its own share.
 */
using UnityEngine;

public class GestCDAbility : Ability
{
    private ZhaoShiTag zhaoshiTag;
    /// <summary>
    /// Stacking example: two abilities with tag All and values 100 and 50 raise AllGestCDPer by
    /// 150, and removing the first leaves +50.
    /// </summary>
    private int gestCDPer;
    
    public GestCDAbility(cfg.AbilitysDefine def, int lev = 1) : base(def,lev)
    {
        zhaoshiTag = (ZhaoShiTag)factUseArgs[0] ;
        // Read from the second argument and added as it is; a negative value moves the field the
        // other way.
        gestCDPer = factUseArgs[1];
    }


    public override void OffSet(BattleEntity e)
    {
        // The null check lets OffSet run on an ability with no owner without touching any field.
        if (ownerEntity != null)
        {
            // Must list the same tags as the switch in OnSet, so that every addition has its
            // subtraction; a tag with no case changes nothing on either side.
            switch (zhaoshiTag)
            {
                case ZhaoShiTag.All:
                    ownerEntity.ExtraSys.AllGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Dao:
                    ownerEntity.ExtraSys.DaoGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Jian:
                    ownerEntity.ExtraSys.JianGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Quan:
                    ownerEntity.ExtraSys.QuanGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Tui:
                    ownerEntity.ExtraSys.TuiGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Zhang:
                    ownerEntity.ExtraSys.ZhangGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Zhi:
                    ownerEntity.ExtraSys.ZhiGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Gun:
                    ownerEntity.ExtraSys.GunGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.Qiang:
                    ownerEntity.ExtraSys.QiangGestCDPer -= gestCDPer;
                    break;
                case ZhaoShiTag.AnQi:
                    ownerEntity.ExtraSys.AnQiGestCDPer -= gestCDPer;
                    break;
            }
        }
        base.OffSet(e);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        switch (zhaoshiTag)
        {
            case ZhaoShiTag.All:
                ownerEntity.ExtraSys.AllGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Dao:
                ownerEntity.ExtraSys.DaoGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Jian:
                ownerEntity.ExtraSys.JianGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Quan:
                ownerEntity.ExtraSys.QuanGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Tui:
                ownerEntity.ExtraSys.TuiGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Zhang:
                ownerEntity.ExtraSys.ZhangGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Zhi:
                ownerEntity.ExtraSys.ZhiGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Gun:
                ownerEntity.ExtraSys.GunGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.Qiang:
                ownerEntity.ExtraSys.QiangGestCDPer += gestCDPer;
                break;
            case ZhaoShiTag.AnQi:
                ownerEntity.ExtraSys.AnQiGestCDPer += gestCDPer;
                break;
        }
        // Logs AllGestCDPer whatever tag was applied, so for other tags it shows a value this call
        // did not change.
        Debug.LogFormat($"AllGestCDAbility OnSet :{ownerEntity.ExtraSys.AllGestCDPer}");
    }
}
