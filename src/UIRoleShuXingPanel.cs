/*
 * Shows a hero's combat attributes as labeled rich-text lines, plus the hero's progress toward the
 * next level. SetData reads the numeric value of each attribute from the hero's attribute set and
 * formats it with its label through SetAttriText, then finishes with SetExpSlider.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Game.Data;
using cfg;
using pellanix;

public class UIRoleShuXingPanel : MonoBehaviour
{
    public Slider expSlider;
    public Text expLabel;
    public Text qixueLabel;
    public Text zhenqiLabel;
    public Text lidaoLabel;
    public Text neijingLabel;
    public Text genguLabel;
    public Text shenfaLabel;
    public Text waigongLabel;
    public Text neigongLabel;
    public Text waifangLabel;
    public Text neifangLabel;
    public Text mingzhongLabel;
    public Text shanbiLabel;
    public Text baojiLabel;
    public Text baoshangLabel;
    public Text renxingLabel;
    public Text kangbaoLabel;
    public Text gedangLabel;
    public Text huajingLabel;
    public Text zhaojiaLabel;

    public void SetData(HeroData info)
    {
        // Each line reads the Num value type of one attribute; appending an empty string turns the
        // value into text.
        SetAttriText("气血", info.Attribute.GetAttribute(PropTag.QiXue, ValueType.Num).Value + string.Empty, qixueLabel);
        SetAttriText("真气", info.Attribute.GetAttribute(PropTag.ZhenQi, ValueType.Num).Value + string.Empty, zhenqiLabel);
        SetAttriText("力道", info.Attribute.GetAttribute(PropTag.LiDao, ValueType.Num).Value + string.Empty, lidaoLabel);
        SetAttriText("内劲", info.Attribute.GetAttribute(PropTag.NeiJin, ValueType.Num).Value + string.Empty, neijingLabel);
        SetAttriText("根骨", info.Attribute.GetAttribute(PropTag.GenGu, ValueType.Num).Value + string.Empty, genguLabel);
        SetAttriText("身法", info.Attribute.GetAttribute(PropTag.ShenFa, ValueType.Num).Value + string.Empty, shenfaLabel);
        SetAttriText("外攻", info.Attribute.GetAttribute(PropTag.WaiGong, ValueType.Num).Value + string.Empty, waigongLabel);
        SetAttriText("内攻", info.Attribute.GetAttribute(PropTag.NeiGong, ValueType.Num).Value + string.Empty, neigongLabel);
        SetAttriText("外防", info.Attribute.GetAttribute(PropTag.WaiFang, ValueType.Num).Value + string.Empty, waifangLabel);
        SetAttriText("内防", info.Attribute.GetAttribute(PropTag.NeiFang, ValueType.Num).Value + string.Empty, neifangLabel);
        SetAttriText("命中", info.Attribute.GetAttribute(PropTag.MingZhong, ValueType.Num).Value + string.Empty, mingzhongLabel);
        SetAttriText("闪避", info.Attribute.GetAttribute(PropTag.ShanBi, ValueType.Num).Value + string.Empty, shanbiLabel);
        SetAttriText("爆击", info.Attribute.GetAttribute(PropTag.BaoJi, ValueType.Num).Value + string.Empty, baojiLabel);
        SetAttriText("爆伤", info.Attribute.GetAttribute(PropTag.BaoShang, ValueType.Num).Value + string.Empty, baoshangLabel);
        SetAttriText("韧性", info.Attribute.GetAttribute(PropTag.RenXing, ValueType.Num).Value + string.Empty, renxingLabel);
        SetAttriText("格档", info.Attribute.GetAttribute(PropTag.GeDang, ValueType.Num).Value + string.Empty, gedangLabel);
        SetAttriText("招架", info.Attribute.GetAttribute(PropTag.ZhaoJia, ValueType.Num).Value + string.Empty, zhaojiaLabel);
        SetAttriText("化劲", info.Attribute.GetAttribute(PropTag.HuaJin, ValueType.Num).Value + string.Empty, huajingLabel);
        SetAttriText("抗暴", info.Attribute.GetAttribute(PropTag.KangBao, ValueType.Num).Value + string.Empty, kangbaoLabel);
        SetExpSlider(info.Lev, info.Exp);
    }

    /// <summary>
    /// Labels not assigned in the scene are skipped, so the panel can leave out any of these
    /// fields.
    /// </summary>
    private void SetAttriText(string name, string Value, Text t)
    {
        if (t == null)
        {
            return;
        }
        // Rich-text tags give the label and the value separate colors; the label is followed by a
        // colon and two spaces.
        t.text = string.Format("<color=#372823ff>{0}:  </color><color=#875032ff>{1}</color>", name, Value);
    }
    private void SetExpSlider(int lv, int exp)
    {
        // The exp needed comes from the definition of the next level, lv + 1.
        HeroLevDefine levDef = Singleton<GameMainManager>.instance.config.GetHeroLevByID(lv + 1);
        if (levDef != null)
        {
            float level = levDef.Exp;
            // exp is cast to float so the ratio is fractional: 300 of 1200 gives 0.25.
            expSlider.value = (float)exp / level;
            expLabel.text = string.Format("{0}/{1}", exp, levDef.Exp);
        }
        else
        {
            // With no next-level definition the bar is empty and the label blank.
            expSlider.value = 0;
            expLabel.text = string.Empty;
        }
    }
}
