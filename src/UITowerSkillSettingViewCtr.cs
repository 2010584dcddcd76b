/*
 * Lets the player choose which pets and gests go into a tower battle, then starts that battle. On
 * show, it caches the tower state and fills the panel with the default hero's full pet and gest
 * lists plus the selections stored on TowerInfo. Both buttons read the panel's current selection
 * and save it for the Tower group. They then build a BattleBaseData for the current floor through
 * GetBattleData, pass it to GoToBattle and close the window. The clear button also sets QuickMode
 * and skips the health check.
 */
using UnityEngine;
using pellanix.ui;
using pellanix;
using Game.Data;
using System.Collections.Generic;
using cfg;
using Net;


/// <summary>
/// 宝塔技能设置界面
/// </summary>
public class UITowerSkillSettingViewCtr : UIBaseViewCtr
{
    //选择技能
    public UISkillsSettingPanel panel;

    //清妖按钮
    public UnityEngine.UI.Button clearBtn;

    /// <summary>
    /// Tower state cached on show; GetBattleData reads its current floor, HP and MP from here.
    /// </summary>
    private TowerInfoData tower;

    //获取数据
    public override UIViewData viewData
    {
        get
        {
            // Built once on first access and then reused from _viewData.
            if (_viewData == null)
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UITowerSkillSettingView,
                    type = UISettings.UIViewType.PopUp,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                };
            return _viewData;
        }
    }

    protected override void StartShowWindow(params object[] data)
    {
        tower = GameMainManager.instance.gameInfo.TowerInfo;
        UpdateSkillPanel();
        // Re-enabled on every show, whatever state it had when the window last closed.
        clearBtn.interactable = true;
    }

    /// <summary>
    /// 刷新技能面板
    /// </summary>
    private void UpdateSkillPanel()
    {
        var pets = GameMainManager.instance.userData.defaultHero.PetValues;
        var gests = GameMainManager.instance.userData.defaultHero.GestValues;
        List<PetData> selectedPets = GameMainManager.instance.gameInfo.TowerInfo.SettingPets;
        List<GestData> selectedGest = GameMainManager.instance.gameInfo.TowerInfo.SettingGest;
        // The full pet and gest lists are copied into new lists before they are handed over, while
        // the selected lists are passed as the same objects held on TowerInfo.
        panel.SetPetsGests(new List<PetData>(pets),
            new List<GestData>(gests), selectedPets, selectedGest);
    }

    //战斗
    public void OnClickBattleBtn()
    {
        // A battle may only start with HP above zero; otherwise a tip is shown and the window
        // stays open.
        if (tower.CurrHp > 0)
        {
            List<GestData> gests = panel.GetSelectedGests();
            List<PetData> pets = panel.GetSelectedPets();
            // The selection is saved before GoToBattle, so it is stored even though the window
            // closes right after.
            GameMainManager.instance.GameModel.SaveSkills(
                SkillSettingGroupType.Tower, gests, pets);
            var battleData = GetBattleData(pets, gests);
            GameMainManager.instance.GoToBattle(battleData);
            OnClickClose();
        }
        else
        {
            Tips.Show("气血不足");
        }
    }

    //清妖
    public void OnClickClearBtn()
    {
        List<GestData> gests = panel.GetSelectedGests();
        List<PetData> pets = panel.GetSelectedPets();
        GameMainManager.instance.GameModel.SaveSkills(
            SkillSettingGroupType.Tower, gests, pets);
        var battleData = GetBattleData(pets, gests);
        // Same path as the battle button, but with QuickMode set and no HP check.
        battleData.QuickMode = true;
        GameMainManager.instance.GoToBattle(battleData);
        OnClickClose();
    }

    /// <summary>
    /// 获取战斗数据
    /// </summary>
    private BattleBaseData GetBattleData(List<PetData> pets, List<GestData> gests)
    {
        // Enemies always come from the config entry for TowerInfo's current floor.
        TowerDefine towerConf = GameMainManager.instance.config.GetTowerByID(tower.CurrFloor);
        BattleBaseData battleData = new BattleBaseData();
        battleData.BattleType = BattleType.ClimbTowner;
        battleData.Floor = tower.CurrFloor;

        //生成敌方数据
        var enemys = towerConf.GetActorIDs();
        for (int i = 0; i < enemys.Count; i++)
        {
            var id = enemys[i];
            var actorData = GameMainManager.instance.config.GetActorsByID(id);
            HeroData hero = HeroData.Create(actorData);
            battleData.EnemyList.Add(new BattleHeroData(hero));
        }

        //我方数据
        HeroData myHero = GameMainManager.instance.userData.defaultHero.DeepClone();
        // Pets and gests are cleared so the hero carries only the loadout chosen in the panel.
        myHero.ClearPet();
        myHero.ClearGests();
        for (int i = 0; i < pets.Count; i++)
        {
            // Empty slots are skipped but still count, so Pos keeps the slot number: pets [A,
            // null, C] give A Pos 1 and C Pos 3.
            if (pets[i] == null)
                continue;
            var currpet = pets[i].Clone();
            currpet.Pos = i + 1;
            myHero.AddPet(currpet);
        }
        for (int i = 0; i < gests.Count; i++)
        {
            if (gests[i] == null)
                continue;
            var curgest = gests[i].Clone();
            curgest.Pos = i + 1;
            myHero.AddGest(curgest);
        }
        // Called once, after every chosen pet and gest has been added.
        myHero.UpdateData();

        var myHeroData = new BattleHeroData(myHero);
        // The battle starts from the tower's running HP and MP instead of the hero's own values.
        myHeroData.CurrHp = tower.CurrHp;
        myHeroData.CurrMp = tower.CurrMp;
        battleData.FriendsList.Add(myHeroData);

        return battleData;
    }
}
