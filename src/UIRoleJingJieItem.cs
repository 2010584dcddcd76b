/*
 * Draws one gest phase entry of the role panel: name and level, a title colored by break count,
 * and progress toward the next level read from its config.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Game.Data;
using cfg;
using pellanix;

public class UIRoleJingJieItem : MonoBehaviour
{
    public Text nameLabel;
    public Text titleLabel;
    public Slider expSlider;
    public Text expLabel;

    public void SetData(GestPhaseData data)
    {       
        nameLabel.text = string.Format("{0}{1}级", GetGestPhaseName(data.Type), data.Lev);
        titleLabel.text = data.Title;
        titleLabel.color = ConfigTools.GetGestPhaseColor(data.BreakCount);
        GestPhaseLevDefine lev = Singleton<GameMainManager>.instance.config.GetGestPhaseLevByType(data.Type, data.Lev + 1);
        float level = 0;
        if (lev != null)
        { 
            level = lev.NeedLingWu;
        }
        // With no next-level definition, or a requirement of 0, the bar is full and only the exp
        // is shown; otherwise Exp 50 of 200 gives 0.25 and the text 50/200.
        expSlider.value = level > 0 ? data.Exp / level : 1f;
        expLabel.text = level > 0 ? string.Format("{0}/{1}", data.Exp, level) : data.Exp.ToString();
    }

    private string GetGestPhaseName(ZhaoShiTag type)
    {
        return GameDef.ZhaoShiTagToString(type);
    }

}
