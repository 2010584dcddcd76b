/*
 * Builds the concrete Ability subclass for one ability definition row. The row's AbTag integer is
 * cast to AbilityTag, and a switch picks the class, passing the row and level straight into its
 * constructor. Each constructor reads its own settings from the row, so the factory keeps no state
 * and does no checking itself. An AbTag with no case here, including an integer outside the enum,
 * leaves the result null.
 */
using cfg;
using UnityEngine;

public class AbilityFactory
{
    /// <summary>
    /// lev defaults to 1 and is passed on unchanged. The method returns null when the tag is
    /// unmatched, so callers have to check the result before calling OnSet on it.
    /// </summary>
    public static Ability CreateAbility(AbilitysDefine data, int lev = 1)
    {
        Ability ability = null;
        // The cast does not check that AbTag is a defined AbilityTag value; an undefined value
        // simply matches no case.
        switch ((AbilityTag)data.AbTag)
        {
            case AbilityTag.HurtQiXue:
                // A new ability kind needs both an AbilityTag member and a case here; without the
                // case the factory returns null for it.
                ability = new HurtQiXueAbility(data, lev);
                break;
            case AbilityTag.HurtZhenQi:
                ability = new HurtZhenQiAbility(data, lev);
                break;
            case AbilityTag.TriggerBuff:
                ability = new BuffAbility(data, lev);
                break;
            case AbilityTag.RecoveQiXue:
                ability = new RecoveQiXueAbility(data, lev);
                break;
            case AbilityTag.RecoveZhenQi:
                ability = new RecoveZhenQiAbility(data, lev);
                break;
            case AbilityTag.LengthenCD:
                ability = new LengthenCDAbility(data, lev);
                break;
            case AbilityTag.SubBuffGroup:
                ability = new SubBuffGroupAbility(data, lev);
                break;
            // Several tags map to classes whose names differ from the tag, as here and for
            // StatusTrigger, AllGestCD, BuffFloorNum and Hurt2ZQ. When adding or tracing a case,
            // search by tag rather than by class name.
            case AbilityTag.Supplment:
                ability = new SupplementAbility(data, lev);
                break;
            case AbilityTag.CritTriggerBuff:
                ability = new CritTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.NextGestImmediate:
                ability = new NextGestImmediateAbility(data, lev);
                break;
            case AbilityTag.BuffGroupTriggerBuff:
                ability = new BuffGroupTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.StatusTrigger:
                ability = new StateTriggerAbility(data, lev);
                break;
            case AbilityTag.ExtendDamage:
                ability = new ExtendDamageAbility(data, lev);
                break;
            case AbilityTag.Relive:
                ability = new ReliveAbility(data,lev);
                break;
            case AbilityTag.EventTriggerBuff:
                ability = new EventTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.ZhaoShiTriggerBuff:
                ability = new ZhaoShiTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.FanJi:
                ability = new FanJiAbility(data, lev);
                break;
            case AbilityTag.BuffGroupCD:
                ability = new BuffGroupCDAbility(data, lev);
                break;
            case AbilityTag.LoseQiXueAddProp:
                ability = new LoseQiXueAddPropAbility(data,lev);
                break;
            case AbilityTag.AtkNumTriggerBuff:
                ability = new AtkNumTriggerBuffAbility(data,lev);
                break;
            case AbilityTag.ZhaoShiNumTriggerBuff:
                ability = new ZhaoShiNumTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.AllGestCD:
                ability = new GestCDAbility(data, lev);
                break;
            case AbilityTag.BuffFloorNum:
                ability = new BuffFloorTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.GestIDTriggerBuff:
                ability = new GestIDTriggerBuffAbility(data, lev);
                break;
            case AbilityTag.Hurt2ZQ:
                ability = new HurtToZQAbility(data, lev);
                break;
            case AbilityTag.AbsortTreat:
                ability = new AbsortTreatAbility(data,lev);
                break;
            case AbilityTag.MainYi:
                ability = new MainYiAbility(data,lev);
                break;
            case AbilityTag.HudunDisappear:
                ability = new HudunBuffDisapearAbility(data,lev);
                break;
            case AbilityTag.BattleBenginTrigger:
                ability = new BattleBeginTriggerAbility(data, lev);
                break;
            case AbilityTag.EnhanceProp:
                ability = new EnhancePropAbility(data, lev);
                break;
         
        }
        // Still null here when no case matched, because the switch has no default branch and
        // throws nothing.
        return ability;
    }
}
