/*
 * Shows a popup describing one contest entry, which is passed as the first open argument. Reward
 * type 1 builds a level-1 move and reward type 2 builds a level-1 pet; either one fills the shared
 * item cell and text fields. The win and lose reward counts are then read from config. The contest
 * button checks that the player holds at least one contest item before it closes this popup and
 * opens the battle window with the same entry.
 */
using Game.Data;
using pellanix;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using pellanix.ui;

public class UIContestTargetViewCtr : UIBaseViewCtr {
	
    public ItemCell cell;
    public Text nameText;
    public Text cdText;
    public Text typeText;
    public Text costText;
    public Text descText;
    public Text skillDescText;
    public Text winRewardCountText;
    public Text lostRewardCountText;

    private ContestDefine data;

    public override UIViewData viewData{
        get{
            if (_viewData == null){ _viewData = new UIViewData{
                    id = UISettings.UIViewID.UIContestTargetView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent
                };}
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        this.data = data[0] as ContestDefine;
        UpdateUI(this.data);
    }

    private void UpdateUI(ContestDefine data)
    {
        // Reward types other than 1 and 2 leave the cell and upper text fields as they were; only
        // the reward counts below are refreshed.
        if(data.RewardType == 1)
        {
            var gest = GestData.Create(0, data.GestTypeID, 1, 1, 0);
            gest.UpdateData();
            cell.SetData(gest);

            nameText.text = gest.Name;
            // The last TimeSpan constructor argument is milliseconds, so gest.CD is read as
            // milliseconds; a CD of 1500 becomes 1.5 seconds before formatting.
            cdText.text = string.Format("出招时间：<color=#875032>{0}</color>", GameUtils.ToTimeStr(new System.TimeSpan(0, 0, 0, 0, gest.CD)));
            typeText.text = string.Format("类型：<color=#875032>{0}</color>", GameDef.ZhaoShiTagToString(gest.Type));
            costText.text = string.Format("真气消耗：<color=#875032>{0}</color>", gest.CostZQ);
            descText.text = gest.Desc;
            skillDescText.text = gest.GetActiveSkillDesc(1);
        }
        else if(data.RewardType == 2)
        {
            var pet = PetData.Create(0, data.PetTypeID, 1, 1, 0, 0);
            pet.UpdateData();
            cell.SetData(pet);

            nameText.text = pet.Name;
            // Pets have no cast time or cost, so these fields are blanked and do not keep text
            // from a previously shown move.
            cdText.text = string.Empty;
            typeText.text = string.Format("类型：{0}", "内功");
            costText.text = string.Empty;
            descText.text = pet.Desc;
            skillDescText.text = pet.defaultSkill != null ? pet.defaultSkill.Desc : string.Empty;
        }

        var winRewardInfo = GameMainManager.instance.config.GetRewardByID(data.WinRewardID);
        var winReward = winRewardInfo.GetPropsReward();
        // Only the first props entry of each reward is shown, and only its count goes into the
        // label.
        winRewardCountText.text = winReward[0].Count.ToString();

        var lostRewardInfo = GameMainManager.instance.config.GetRewardByID(data.LostRewardID);
        var lostReward = lostRewardInfo.GetPropsReward();
        lostRewardCountText.text = lostReward[0].Count.ToString();
    }

    public void OnClickContestBtn()
    {
        // The shortage tip reuses the returned item's Name, so the message names whichever item is
        // configured as the contest item.
        var count = GameMainManager.instance.userData.GetItemByTypeID(GameMainManager.instance.config.GlobalData.ContestItemID);
        if(count.Count <= 0)
        {
            Tips.Show(string.Format("{0}不足", count.Name));
            return;
        }
        // The popup closes first, and then the battle view opens with the same ContestDefine as
        // its argument.
        OnClickClose();
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIContestBattleView, data);
    }
}
