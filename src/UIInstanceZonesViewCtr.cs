/*
 * Shows one instance zone as a popup. It lists the zone's common or elite stages and has a detail
 * panel for the selected stage with enemy skills, pets and drops. It also shows the remaining
 * challenge count with a live recovery countdown, and buttons to battle, sweep, open star rewards
 * or edit the hero's loadout. Toggling a tab rebuilds the list, which selects a stage and calls
 * ShowDetails; ShowDetails stores curStage, which Update, the buttons and the star red dot all
 * read. Handlers for star reward and item deletion messages are attached only between
 * EndShowWindow and EndHideWindow.
 */
using System;
using System.Collections.Generic;
using pellanix;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;
using Game.Data;
using cfg;
using UnityEngine.EventSystems;
using pellanix.msg;
using StageData = Game.Data.StageInfoData.StageData;

public class UIInstanceZonesViewCtr : UIBaseViewCtr
{
    #region 组件定义

    public Text NameLabel;
    // 剩余挑战次数文本
    public Text CountLabel;
    public Text StarLabel;
    public Text QuickTicketLabel;
    public GameObject RedDot;
    //精英/普通Tab
    public Toggle CommonToggle;
    public Toggle ElitesToggle;
    //副本列表
    public ScrollRect CommonScroll;

    //详情界面
    public GameObject DetailsPanel;
    public GameObjectPool CommonPool;
    public GameObjectPool GestPool;
    public GameObjectPool PetPool;
    public GameObjectPool PropsPool;
    public Button ClearBtn;
    #endregion

    // 副本区域配置数据
    private InstanceZonesDefine Data;
    // 当前副本状态
    private Game.Data.StageInfoData stageInfo;
    // 当前章节信息
    private StageData curStage;
    // 是否解锁了副本精英关卡
    private bool isUnlockElites = false;
    // 上阵回调处理
    private OnSaveSkillsHandle onSaveHandle;

    #region 系统函数
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UIInstanceZonesView;
                _viewData.type = UISettings.UIViewType.PopUp;
                _viewData.colliderMode = UISettings.UIWindowColliderMode.TouchClose;
                _viewData.colliderType = UISettings.UIWindowColliderType.SemiTransparent;
            }
            return _viewData;
        }
    }

    public override bool canOpen(params object[] data)
    {
        // The zone's EnterCond is checked before opening. If no condition is found the zone opens;
        // a failed check shows the returned message and refuses.
        InstanceZonesDefine zone = data[0] as InstanceZonesDefine;

        // 检查开启条件
        string outString;
        ConditionDefine condition = Singleton<GameMainManager>.instance.config.GetConditionByID(zone.EnterCond);
        if (condition != null && !condition.GetIsPass(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config, out outString))
        {
            Tips.Show(outString);
            return false;
        }
        return true;
    }
    #endregion

    private void Awake()
    {
        // Keeps one delegate instance, which is the callback handed to the skills setting window.
        onSaveHandle = OnSaveSkillsHandle;
    }

    private void Update()
    {
        // Recomputes the count text every frame once a stage is selected, so the countdown ticks
        // without a separate timer.
        if(curStage != null)
        {
            UpdateTime();
        }
    }

    // 界面开启处理
    protected override void StartShowWindow(object[] data)
    {
        Data = data[0] as InstanceZonesDefine;
        stageInfo = Singleton<GameMainManager>.instance.gameInfo.StageInfo;

        NameLabel.text = Data.Name;
        isUnlockElites = isUnLockElites(Data.ID);
        // The elite tab stays disabled until every common stage of this zone is passed.
        ElitesToggle.interactable = isUnlockElites;

        // A Toggle fires its value-change event only when isOn actually changes. Forcing false
        // then true makes OnCommonTabValueChange rebuild the list even if the common tab was
        // already on.
        CommonToggle.isOn = false;
        CommonToggle.isOn = true;
        DetailsPanel.SetActive(true);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqStageStarRewardMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDelItemMsg_ID, OnNetRetHandle);
    }
    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqStageStarRewardMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDelItemMsg_ID, OnNetRetHandle);
    }

    private void OnNetRetHandle(MsgDef id, object obj)
    {
        // 刷新下星级红点
        if(id == MsgDef.GS2CReqStageStarRewardMsg_ID)
        {
            // A star reward message only affects the red dot. An item deletion redraws the details
            // so the quick ticket count from ShowDetails is current.
            RedDot.gameObject.SetActive(HasRedDotInStarReward());
        }
        // 刷新下挑战卷轴
        else if (id == MsgDef.GS2CDelItemMsg_ID)
        {
            ShowDetails(curStage);
        }
    }

    // 显示普通副本点信息
    public void OnCommonTabValueChange(bool isSelected)
    {
        if(isSelected)
        {
            UpdateInstanceItems(StageType.COMMON_STAGE);

            // Both tabs fill the same CommonPool. After the rebuild, the first item still switched
            // on is the one shown in the details.
            List<UIInstanceItem> instanceItems = CommonPool.getActiveTargets<UIInstanceItem>();
            foreach (UIInstanceItem instanceItem in instanceItems)
            {
                if (instanceItem.Toggle.isOn)
                {
                    ShowDetails(instanceItem.GetData());
                    break;
                }
            }
        }
    }

    // 显示精英副本点信息
    public void OnElitesTabValueChange(bool isSelected)
    {
        if(isSelected)
        {
            UpdateInstanceItems(StageType.ELITE_STAGE);

            List<UIInstanceItem> instanceItems = CommonPool.getActiveTargets<UIInstanceItem>();
            foreach (UIInstanceItem instanceItem in instanceItems)
            {
                if (instanceItem.Toggle.isOn)
                {
                    ShowDetails(instanceItem.GetData());
                    break;
                }
            }
        }
    }

    #region 副本选择
    public void OnSelectedCheckPoint(UIInstanceItem item)
    {
        ShowDetails(item.GetData());
    }
    #endregion

    #region 界面按钮
    public void OnClickStarRewardBtn()
    {
        // Opens the star reward window for the selected stage's chapter, so a stage must already
        // be shown.
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIInstanceStarRewardView, curStage.ChapterID);
    }

    public void OnClickGestBtn()
    {
        // Pets fill slots 1 to 3 and gests slots 1 to 6, in slot order. OnSaveSkillsHandle reads
        // list index i as slot i+1, and nulls keep their index so that mapping holds.
        HeroData heroData = GameMainManager.instance.userData.defaultHero;

        List<PetData> selectedPets = new List<PetData>();
        selectedPets.Add(heroData.GetPetByPos(1));
        selectedPets.Add(heroData.GetPetByPos(2));
        selectedPets.Add(heroData.GetPetByPos(3));

        List<GestData> selectedGests = new List<GestData>();
        selectedGests.Add(heroData.GetGestByPos(1));
        selectedGests.Add(heroData.GetGestByPos(2));
        selectedGests.Add(heroData.GetGestByPos(3));
        selectedGests.Add(heroData.GetGestByPos(4));
        selectedGests.Add(heroData.GetGestByPos(5));
        selectedGests.Add(heroData.GetGestByPos(6));

        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UISkillsSettingView, selectedPets, selectedGests, onSaveHandle);
    }

    public void OnClickBattleBtn()
    {
        // A battle needs a selected stage at least Open and a positive stored count for its stage
        // type. The check uses the stored count, not the recovered value that UpdateTime displays.
        if(curStage != null && curStage.state >= StageData.State.Open)
        {
            if ((curStage.StageType == StageType.COMMON_STAGE && GameMainManager.instance.gameInfo.StageInfo.Common > 0) ||
                (curStage.StageType == StageType.ELITE_STAGE && GameMainManager.instance.gameInfo.StageInfo.Elites > 0))
            {
                OnGoToBattle();
            }
            else
            {
                Alert.Show("挑战次数不足！");
            }
        }
    }

    public void OnClickClearBtn()
    {
        // Sends an elite-instance clear for the selected stage's ID; ShowDetails enables this
        // button only at three or more stars.
        GameMainManager.instance.GameModel.ClearBattle(ClearBattleType.EliteInstance, curStage.ID);
    }

    #endregion

    #region 私有函数
    // 更新副本点列表
    private void UpdateInstanceItems(int type)
    {
        // Rebuilds the pool for the given type and switches on the last stage whose state is Open,
        // or the last stage when none is Open. The scroll then moves toward that stage.
        List<StageData> stageData = GameMainManager.instance.gameInfo.StageInfo.GetZoneStageList(Data.ID, type);

        GameObjectPool instancePool = CommonPool;
        instancePool.resetAllTarget();
        int scrollItemIndex = -1;
        for (int i = 0; i  < stageData.Count; i++)
        {
            StageData stage = stageData[i];
            UIInstanceItem instanceItem = instancePool.getIdleTarget<UIInstanceItem>();
            instanceItem.Toggle.isOn = false;
            instanceItem.SetData(stage);

            // The second clause only fires on the final item when no Open stage was found. A later
            // Open stage overwrites scrollItemIndex.
            if(stage.state == StageData.State.Open || (scrollItemIndex == -1 && i == (stageData.Count - 1)))
            {
                scrollItemIndex = i;
                instanceItem.Toggle.isOn = true;
            }
        }
        // Example: with five stages and index 2 chosen, the position is (2+1)/5 = 0.6; choosing
        // the last of five gives 1.0, the far end.
        CommonScroll.horizontalNormalizedPosition = (scrollItemIndex + 1f)/ (stageData.Count);
    }

    // 跳转到战斗界面
    private void OnGoToBattle()
    {
        BattleBaseData baseData = GetBattleData(curStage);
        GameMainManager.instance.GoToBattle(baseData);
    }
    // 详情
    private void ShowDetails(StageData stage)
    {
        // curStage is set even when stage is null, which hides the panel and stops Update from
        // drawing counts.
        curStage = stage;
        if(stage != null)
        {
            DetailsPanel.SetActive(true);

            // 怪物信息界面
            ActorsDefine actors = GameMainManager.instance.config.GetActorsByID(stage.ActorID);
            // The enemy's gests and pets are built from the stage's actor definition and listed
            // with tips enabled.
            HeroData heroData = HeroData.Create(actors);
            
            // 技能信息界面
            GestPool.resetAllTarget();
            foreach (var data in heroData.GestValues)
            {
                ItemCell itemCell = GestPool.getIdleTarget<ItemCell>();
                itemCell.showTips = true;
                itemCell.SetData(data);
            }
            PetPool.resetAllTarget();
            foreach (var data in heroData.PetValues)
            {
                ItemCell itemCell = PetPool.getIdleTarget<ItemCell>();
                itemCell.showTips = true;
                itemCell.SetData(data);
            }

            // 掉落信息界面
            PropsPool.resetAllTarget();
            // A stage not yet passed shows its first-clear drop class; a passed stage shows its
            // regular drop class.
            int dropClassID = stage.FirstDrop;
            if(stage.state == StageData.State.Pass)
            {
                dropClassID = stage.Drop;
            }
            List<IItemCellData> dropIcons = GameMainManager.instance.config.GetDropItemByClassID(dropClassID);
            foreach (var itemData in dropIcons)
            {
                ItemCell itemCell = PropsPool.getIdleTarget<ItemCell>();
                itemCell.showTips = true;
                itemCell.SetData(itemData);
            }

            ClearBtn.interactable = stage.StarCount >= 3;

            // Shows the zone's star total for this stage type, not the stage's own stars.
            StarLabel.text = stageInfo.GetStar(Data.ID, stage.StageType).ToString();
            RedDot.gameObject.SetActive(HasRedDotInStarReward());

            // The ticket count is the player's stack of the configured quick challenge item type,
            // shown as "0" when none is held.
            PropsData propsData = GameMainManager.instance.userData.GetItemByTypeID(GameMainManager.instance.config.GlobalData.QuickChallengeStageItemTypeID);
            QuickTicketLabel.text = propsData == null ? "0" : propsData.Count.ToString();
        }
        else
        {
            GestPool.resetAllTarget();
            PetPool.resetAllTarget();
            PropsPool.resetAllTarget();
            DetailsPanel.SetActive(false);
        }
    }

    // 剩余副本次数
    private void UpdateTime()
    {
        long nextTimeStamp;
        int currentNum;
        int baseTime;
        // Common stages use Common, CommonRecoverTime and StageRecoverSecs; elite stages use the
        // elite counterparts.
        if (curStage.StageType == StageType.COMMON_STAGE)
        {
            currentNum = stageInfo.Common;
            nextTimeStamp = stageInfo.CommonRecoverTime;
            baseTime = Singleton<GameMainManager>.instance.config.GlobalData.StageRecoverSecs;
        }
        else
        {
            currentNum = stageInfo.Elites;
            nextTimeStamp = stageInfo.ElitesRecoverTime;
            baseTime = Singleton<GameMainManager>.instance.config.GlobalData.EliteStageRecoverSecs;
        }
        
        string timeDesc = string.Empty;
        // With a positive recovery timestamp, each whole recovery period elapsed adds one to the
        // stored count, and the remainder gives the seconds left. Example: Timestamp 1000,
        // recovery timestamp 700, period 120: elapsed 300 adds 2, and 120 - 300 % 120 = 60 seconds
        // remain.
        if (nextTimeStamp > 0)
        {
            currentNum += (int)(Singleton<GameMainManager>.instance.gameInfo.Timestamp - nextTimeStamp) / baseTime;
            nextTimeStamp = baseTime - (Singleton<GameMainManager>.instance.gameInfo.Timestamp - nextTimeStamp) % baseTime;
            TimeSpan timeSpan = new TimeSpan(0, 0, (int)nextTimeStamp);
            timeDesc = string.Format($"（<color=#ffffff>{GameUtils.ToTimeNumStr(timeSpan)}</color>后恢复<color=#ffffff>1</color>次）");
        }
        // With no recovery pending, only the count line is shown.
        timeDesc = $" 剩余挑战次数：<color=#ffffff>{currentNum}</color>\n" + timeDesc;
        CountLabel.text = timeDesc;
    }

    // 是否解锁了精英副本
    private bool isUnLockElites(int instanceZonesID)
    {
        // Elites unlock only when every common stage of the zone is Pass, and an empty list
        // returns true.
        List<StageData> stageData = GameMainManager.instance.gameInfo.StageInfo.GetZoneStageList(instanceZonesID, StageType.COMMON_STAGE);
        foreach (var stage in stageData)
        {
            if (stage.state != StageData.State.Pass)
            {
                return false;
            }
        }
        return true;
    }

    // 星级奖励是否有可领取状态
    private bool HasRedDotInStarReward()
    {
        // Reads curStage.ChapterID, so a stage must already be shown. Returns true when any star
        // reward in that chapter is Receivable.
        var infoValues = GameMainManager.instance.gameInfo.StageInfo.StarRewardValues;
        foreach (var item in infoValues)
        {
            if(item.Chapter == curStage.ChapterID && item.State == RewardState.Receivable)
            {
                return true;
            }
        }
        return false;
    }

    private BattleBaseData GetBattleData(StageData stage)
    {
        // Pairs the stage's actor, as the only enemy, with the player's default hero, as the only
        // friend.
        BattleBaseData battleBaseData = new BattleBaseData();
        battleBaseData.BattleType = BattleType.InstanceZones;
        battleBaseData.StageID = stage.ID;
        battleBaseData.BackGroundName = stage.BattleBg;

        ActorsDefine actors = GameMainManager.instance.config.GetActorsByID(stage.ActorID);
        battleBaseData.EnemyList.Add(new BattleHeroData(HeroData.Create(actors)));
        battleBaseData.FriendsList.Add(new BattleHeroData(GameMainManager.instance.userData.defaultHero));

        return battleBaseData;
    }
    private void OnSaveSkillsHandle(List<PetData> pets, List<GestData> gests)
    {
        // For each index i, slot i+1 is compared with the hero's current piece. A null entry over
        // an occupied slot sends that piece to slot 0. A different non-null entry is sent to that
        // slot. An unchanged or still-empty slot sends nothing.
        HeroData heroData = GameMainManager.instance.userData.defaultHero;

        for (int i = 0; i < pets.Count; i++)
        {
            int pos = i + 1;
            PetData replacePetData = pets[i];
            PetData petData = heroData.GetPetByPos(pos);
            if (replacePetData == null  && petData != null)
            {
                //下阵宠物
                GameMainManager.instance.GameModel.ReplacePet(petData.InstanceID, 0);
                continue;
            }
            if (replacePetData != null && replacePetData != petData)
            {
                //上阵宠物
                GameMainManager.instance.GameModel.ReplacePet(replacePetData.InstanceID, pos);
            }
        }

        for (int i = 0; i < gests.Count; i++)
        {
            int pos = i + 1;
            GestData replaceGestData = gests[i];
            GestData gestData = heroData.GetGestByPos(pos);
            if (replaceGestData == null && gestData != null)
            {
                //卸下侠客绝技
                GameMainManager.instance.GameModel.EquipGest(gestData.InstanceID, 0);
                continue;
            }
            if (replaceGestData != null && replaceGestData != gestData)
            {
                //装备侠客绝技
                GameMainManager.instance.GameModel.EquipGest(replaceGestData.InstanceID, pos);
            }
        }
    }
    #endregion
}
