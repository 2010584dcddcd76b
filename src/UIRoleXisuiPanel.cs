/*
 * Fills four xisui rows from one hero, passing each row its count, its numeric bonus and the
 * hero's level.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class UIRoleXisuiPanel : MonoBehaviour
{
    /// <summary>
    /// Needs at least four entries; slots 0 to 3 are bound to LiDao, NeiJin, GenGu and ShenFa in
    /// that order.
    /// </summary>
    public UIRoleXiSuiItem[] xisuiItems;

    public void SetData(HeroData hero)
    {
        xisuiItems[0].SetData(PropTag.LiDao, hero.LiDaoXiSuiCount, hero.XiSuiAttribute.GetAttribute(PropTag.LiDao, ValueType.Num).Value, hero.Lev);
        xisuiItems[1].SetData(PropTag.NeiJin, hero.NeiJingXiSuiCount, hero.XiSuiAttribute.GetAttribute(PropTag.NeiJin, ValueType.Num).Value, hero.Lev);
        xisuiItems[2].SetData(PropTag.GenGu, hero.GenGuXiSuiCount, hero.XiSuiAttribute.GetAttribute(PropTag.GenGu, ValueType.Num).Value, hero.Lev);
        xisuiItems[3].SetData(PropTag.ShenFa, hero.ShenFaXiSuiCount, hero.XiSuiAttribute.GetAttribute(PropTag.ShenFa, ValueType.Num).Value, hero.Lev);
    }
}
