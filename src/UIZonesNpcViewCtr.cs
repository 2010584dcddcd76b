/*
 * Pop-up for talking to an NPC or using a zone item, closed by touching outside it. The first show
 * argument picks the mode. An NPC fills a pooled option list with dialogs, quests, wanted captures
 * and facilities; an item adds a single use action while uses remain. A picked option is routed by
 * its data type to a handler that shows a dialog or story, opens another window, starts a battle
 * built from the NPC's actors, or uses the item.
 */
using System.Collections.Generic;
using Game.Data;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesNpcViewCtr :UIBaseViewCtr {
    public Image            Head;
    public Text             NameText;
    public Text             DialogText;
    public GameObjectPool   ItemPool;
    public ScrollRect       ScrollRect;
    public UIZonesNpcQuestPanel QuestPanel;

    /// <summary>
    /// The quest option most recently picked.
    /// </summary>
    private QuestData curQuest;
    /// <summary>
    /// Either a cfg.ZonesNpcDefine or a cfg.ZonesItemDefine. For any other type, UpdateUI only
    /// hides the quest panel and resets the scroll.
    /// </summary>
    private object data;
    public override UIViewData viewData {
        get {
            if (_viewData == null) {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UIZonesNpcView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data) {
        this.data = data[0];
        UpdateUI();
    }

    public void OnCliclSelectBtn(UIZonesDialogItem item)
    {
        // For an NPC, the type of the option's Data decides the action. In item mode, every option
        // uses the item.
        if(data is cfg.ZonesNpcDefine)
        {
            if (item.Data is DialogData)
            {
                var dialog = item.Data as DialogData;
                OnActionDialogHandle(dialog);
            }
            else if(item.Data is QuestData)
            {
                curQuest = item.Data as QuestData;
                OnActionQuestHandle(curQuest);
            }
            else if(item.Data is NpcFacilityType)
            {
                var NpcFacilityType = (NpcFacilityType)item.Data;
                OnActionFacilitys(NpcFacilityType);
            }
            else if(item.Data is WantedData)
            {
                WantedData wanted = item.Data as WantedData;
                OnActionWanted(wanted);
            }
        }
        else if(data is cfg.ZonesItemDefine)
        {
            var ZonesItem = data as cfg.ZonesItemDefine;
            OnActionUseItem(ZonesItem);
        }
    }


    private void UpdateUI()
    {
        QuestPanel.gameObject.SetActive(false);

        if (data is cfg.ZonesNpcDefine) {
            cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;

            // The fullwidth colon is appended after the speaker's name.
            NameText.text = npc.Name + "：";
            DialogText.text = npc.Desc;
            UpdateHead(npc.Icon);
            ItemPool.resetAllTarget();
            AddDialog(npc);
            AddQuest(npc);
            AddFacilitys(npc);

        }

        else if(data is cfg.ZonesItemDefine)
        {
            cfg.ZonesItemDefine zonseItems = data as cfg.ZonesItemDefine;
            NameText.text = zonseItems.Name + "：";
            DialogText.text = zonseItems.Desc;
            UpdateHead(zonseItems.Icon);
            ItemPool.resetAllTarget();
            AddZonesUseItem(zonseItems);
        }

        // In ScrollRect normalized coordinates, 0 is the bottom of the content.
        ScrollRect.verticalNormalizedPosition = 0;
    }

    private void UpdateHead(string iconName)
    {
        const string SpriteAtlasName = "Icon_Heads";
        var path = FilePathTools.GetSpriteAtlasPath(SpriteAtlasName);
        // The head sprite is replaced only when the atlas holds the named sprite; otherwise the
        // previous sprite stays.
        pellanix.MonoSingleton<pellanix.assets.AssetsManager>.instance.LoadAssetAsync<UnityEngine.U2D.SpriteAtlas>(path, loadSa);

        void loadSa(UnityEngine.U2D.SpriteAtlas sa)
        {
            var path2Texture = sa.GetSprite(iconName);


            if (path2Texture != null)
            {
                Head.sprite = path2Texture;
            }
        }
    }

    private void AddDialog(cfg.ZonesNpcDefine npc)
    {
        List<int> dialogLst = npc.DialogGropList;

        for (int i = 0; i < dialogLst.Count; i++)
        {
            DialogData dialog = GameMainManager.instance.gameInfo.DialogInfo.GetDialog(dialogLst[i]);
            // A one-off dialog is left out once the history shows this NPC has already had it.
            if (dialog.isOnce && GameMainManager.instance.gameInfo.DialogInfo.GetDialogHistory(npc.ID, dialog.id))
            {
                // 一次性对话不显示
            }
            else
            {
                ItemPool.getIdleTarget<UIZonesDialogItem>().SetData(dialog.label, dialog);
            }
        }

    }

    private void AddQuest(cfg.ZonesNpcDefine npc)
    {

        List<QuestData> quests = GameMainManager.instance.gameInfo.QuestInfo.GetQuestsByNpcID(npc.ID);
        foreach (var item in quests)
        {

            ItemPool.getIdleTarget<UIZonesDialogItem>().SetData(item.Name, item);
        }

        List<WantedData> wantedDataLst = GameMainManager.instance.gameInfo.GetWantedDataByNpcID(npc.ID);
        foreach (var item in wantedDataLst)
        {
            // Each wanted entry gets an option with a fixed label and carries its WantedData.
            ItemPool.getIdleTarget<UIZonesDialogItem>().SetData("抓捕", item);
        }

    }

    private void AddFacilitys(cfg.ZonesNpcDefine npc)
    {
        foreach (var item in npc.NpcFacilitys)
        {
            ItemPool.getIdleTarget<UIZonesDialogItem>().SetData(GameDef.NpcFacilityTypeToString(item), item);
        }
    }


    private void AddZonesUseItem(cfg.ZonesItemDefine props)
    {
        int useActionCount = GameMainManager.instance.gameInfo.GetZonesItemUseCount(props.ID);
        int maxCount = props.MaxActionNum;
        // Example: with MaxActionNum 3 and 3 uses, no option appears; with 2 uses, the action is
        // still offered.
        if(useActionCount < maxCount)
        {
            ItemPool.getIdleTarget<UIZonesDialogItem>().SetData(props.ActionName, props);
        }

    }

    private void OnActionDialogHandle(DialogData dialog)
    {
        cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;
        // The NPC's dialog state is set in the callback, after the dialog finishes. This window
        // closes right away.
        GameMainManager.instance.dialogManager.ShowDialog(dialog, () => GameMainManager.instance.GameModel.SetDialogState(npc.ID, dialog.id));
        OnClickClose();
    }

    private void OnActionQuestHandle(QuestData quest)
    {
        cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;
        if(quest.State == QuestState.Accepted)
        {
            // QuestTargetPar[0] is the target NPC id. A quest runs only when it is Accepted and
            // targets this NPC with a Dialog or Battle target. The window closes in every case.
            int npcID = quest.QuestTargetPar[0];
            if((quest.TargetType == QuestTargetType.Dialog && npcID == npc.ID))
            {
                ExecuteDialogQuest(quest);
            }
            if ((quest.TargetType == QuestTargetType.Battle && npcID == npc.ID))
            {
                ExecuteBattleQuest(quest);
            }
        }
        OnClickClose();
    }

    private void OnActionFacilitys(NpcFacilityType type)
    {
        // The window closes first, whatever the facility; an unlisted facility type only closes
        // it.
        OnClickClose();
        if (type == NpcFacilityType.QieCuo)  //切磋，战斗进入切磋场景
        {
            GoToBattle(GetBattleData(BattleType.Contest));
        }
        else if (type == NpcFacilityType.SongLi)
        {
            cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UINpcFavorView, npc.ID);
        }
        else if (type == NpcFacilityType.JiaoYi)
        {
            cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIShopView, ShopCategory.NpcShop, npc.ID);
        }
        else if (type == NpcFacilityType.TongJiLing)
        {
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIWantedMissionView);
        }
    }

    private void OnActionUseItem(cfg.ZonesItemDefine item)
    {
        GameMainManager.instance.GameModel.UseZonesItem(item.ID);

        this.OnClickClose();
    }

    private void OnActionWanted(WantedData wanted)
    {
        // Builds the same NPC battle as a contest, but typed Wanted and tagged with the wanted id.
        BattleBaseData data = GetBattleData(BattleType.Wanted);
        data.WantedID = wanted.WantedID;
        GoToBattle(data);
    }


    /// <summary>
    /// Returns null unless the data is an NPC with at least one actor. The battle uses the
    /// background of the NPC's place and pits each configured actor, as an enemy, against the
    /// user's default hero.
    /// </summary>
    private BattleBaseData GetBattleData(BattleType battleType = BattleType.Contest)
    {
        cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;
        BattleBaseData battle = null;
        if (data is cfg.ZonesNpcDefine && npc.Actors.Count > 0)
        {
            battle = new BattleBaseData();
            battle.BattleType = battleType;
            battle.NpcID = npc.ID;

            cfg.ZonesPlaceDefine place = GameMainManager.instance.config.GetZonesPlaceByID(npc.ZonesPlaceID) as cfg.ZonesPlaceDefine;
            battle.BackGroundName = place.BattleBg;

            for (int i = 0; i < npc.Actors.Count; i++)
            {
                cfg.ActorsDefine actor = GameMainManager.instance.config.GetActorsByID(npc.Actors[i]) as cfg.ActorsDefine;
                battle.EnemyList.Add(new BattleHeroData(HeroData.Create(actor)));
            }
            battle.FriendsList.Add(new BattleHeroData(GameMainManager.instance.userData.defaultHero));
        }

        return battle;
    }

    private void ExecuteDialogQuest(QuestData quest)
    {
        cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;

        // Slots 0 to 2 hold the NPC id, dialog id and story id. A positive dialog id takes
        // precedence over the story, and either one calls FinishDialogQuest when it ends. If
        // neither is positive, nothing happens.
        int npcID = quest.QuestTargetPar[0];
        int dialogID = quest.QuestTargetPar[1];
        int storyID = quest.QuestTargetPar[2];
        if (dialogID > 0)
        {
            DialogData dialog = GameMainManager.instance.gameInfo.DialogInfo.GetDialog(dialogID);
            GameMainManager.instance.dialogManager.ShowDialog(dialog, () =>
            {
                GameMainManager.instance.GameModel.FinishDialogQuest(npc.ID, dialogID);
            });
        }
        else if(storyID > 0)
        {
            GameMainManager.instance.storyManager.StartStory(storyID, () =>
            {
                GameMainManager.instance.GameModel.FinishDialogQuest(npc.ID, dialogID);
            });
        }

    }


    private void ExecuteBattleQuest(QuestData quest)
    {
        cfg.ZonesNpcDefine npc = data as cfg.ZonesNpcDefine;

        int npcID = quest.QuestTargetPar[0];
        int dialogID = quest.QuestTargetPar[1];
        int storyID = quest.QuestTargetPar[2];
        BattleBaseData battle = GetBattleData(BattleType.Contest);
        battle.quest = quest;
        // A delivered dialog takes precedence over a delivered story; whichever applies is stored
        // on the battle data.
        if(quest.DeliveredDialogID > 0)
        {
            battle.DialogID = quest.DeliveredDialogID;
        }
        else if(quest.DeliveredStoryID > 0)
        {
            battle.StoryID = quest.DeliveredStoryID;
        }

        // A pre-battle dialog starts the battle from its callback, and a story is handed the
        // battle data. Otherwise the battle starts at once.
        if (dialogID > 0)
        {
            DialogData dialog = GameMainManager.instance.gameInfo.DialogInfo.GetDialog(dialogID);
            GameMainManager.instance.dialogManager.ShowDialog(dialog, ()=> { GameMainManager.instance.GoToBattle(battle); });
        }
        else if (storyID > 0)
        {
            GameMainManager.instance.storyManager.StartStory(storyID, battle);
        }
        else
        {
            GameMainManager.instance.GoToBattle(battle);

        }
    }

    private void GoToBattle(BattleBaseData battle)
    {
        GameMainManager.instance.GoToBattle(battle);
    }


}
