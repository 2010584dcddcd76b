/*
 * Small UI helpers: one builds a have/need count label, the other opens a reward dialog.
 */
using UnityEngine;

public class UITools
{
    /// <summary>
    /// 显示资源不足
    /// </summary>
    public static string GetItemCountText(int needCount, int hasCount)
    { 
        // Only the held amount is shortened, and it turns red when short; a need of 100 with 50
        // held shows a red 50 followed by "/100".
        var hasCountStr = needCount <= hasCount ? GameUtils.GetShortMoneyStr(hasCount) :
            RichTextUtil.AddColor(GameUtils.GetShortMoneyStr(hasCount), "#ff0000");
        return string.Format("{0}/{1}", hasCountStr, needCount);
    }

    /// <summary>
    /// 是否可领取
    /// </summary>
    public static void ShowReward(cfg.RewardDefine reward, bool receivable, System.Action onOkHandle)
    {
        UnityEngine.TextAnchor centerAlign = UnityEngine.TextAnchor.MiddleCenter;
        // Opens the alert in mode 1u when receivable and 2u otherwise; onOkHandle runs only when
        // the alert reports 1u.
        pellanix.ui.Alert.Show("领取奖励", string.Empty, receivable ? 1u : 2u, (uint flage) =>
        {
            if (flage == 1u)
            {
                onOkHandle();
            }
        },"领取", "取消", reward.GetRewards(), centerAlign);
    }
}
