/*
 * Main arena screen. Opening is gated by condition 100003, and its failure text is shown as a tip.
 * Once shown, the screen subscribes to four server replies and one dispatcher event and requests
 * arena info. The info reply stores the shared ArenaInfo, fills the player panel and event
 * history, and then requests the ranking with the player's rank capped at 1000 and 20; that reply
 * refreshes the target cards. The settings button opens the skills setting window with the arena
 * pets and gests, plus a callback that saves them as the Arena group.
 */
using System;
using System.Collections.Generic;
using pellanix.ui;

using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIArenaViewCtr : UIBaseViewCtr
{
    #region Members
    public SpriteAtlasImage myHeadImg;
    public Text myLvText;
    public Text myRankText;
    public Text countText;

    public UIArenaTargetItem[] targets;
    public GameObjectPool eventPool;

    private ArenaInfoData info;
    private OnSaveSkillsHandle onSaveHandle;
    #endregion

    #region Properties

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                // Fixed window that hides the other windows when shown.
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIArenaView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }
            return _viewData;
        }
    }
    #endregion

    public override void Init()
    {
        base.Init();

        // Placeholder values until the info reply arrives; all target cards start hidden.
        myRankText.text = "0";
        countText.text = string.Empty;
        foreach (var item in targets)
        {
            item.gameObject.SetActive(false);
        }

        // The delegate is created once, so the same instance is passed every time the settings
        // window opens.
        onSaveHandle = OnSaveSkillsHandle;
    }


    public override bool canOpen(params object[] data)
    {
        var game = pellanix.Singleton<GameMainManager>.instance;
        // A null condition lets the window open. Otherwise GetIsPass fills result with the text
        // shown when the check fails.
        var condition = game.config.GetConditionByID(100003, null);
        string result = string.Empty;
        if (condition != null && !condition.GetIsPass(game.userData, game.gameInfo, game.config, out result))
        {
            Tips.Show(result);
            return false;
        }
        return true;
    }

    protected override void StartShowWindow(params object[] data)
    {
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqArenaInfoRetMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CArenaRankInfoMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CArenaChallengeHistoryMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqArenaChallengeMsg_ID, OnNetRetHandle);
        
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener("ARENA_RANK_CHANGED", OnArenaRankChangedHandle);

        // The request goes out after the handlers are registered. Its reply drives UpdateUI and
        // the follow-up ranking request.
        pellanix.Singleton<GameMainManager>.instance.GameModel.GetArenaInfo();
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqArenaInfoRetMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CArenaRankInfoMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CArenaChallengeHistoryMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqArenaChallengeMsg_ID, OnNetRetHandle);

        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener("ARENA_RANK_CHANGED", OnArenaRankChangedHandle);
    }

    private void OnNetRetHandle(MsgDef id, object obj)
    {
        switch (id)
        {
            case MsgDef.GS2CReqArenaInfoRetMsg_ID:
                // info is assigned only here. RefreshTargets returns early until this reply has
                // arrived, so a rank-info reply or rank-changed event before it does nothing.
                info = pellanix.Singleton<GameMainManager>.instance.gameInfo.ArenaInfo;
                UpdateUI();
                // The rank sent is capped at 1000: rank 2500 sends 1000 and rank 37 sends 37. The
                // second argument is always 20.
                pellanix.Singleton<GameMainManager>.instance.GameModel.GetArenaRanking(info.Rank <= 1000 ? info.Rank : 1000, 20);
                break;
            case MsgDef.GS2CArenaRankInfoMsg_ID :
                RefreshTargets();
                break;
            case MsgDef.GS2CArenaChallengeHistoryMsg_ID :
                RefreshEvents();
                break;
            // These replies need no UI change here.
            case MsgDef.GS2CReqArenaChallengeMsg_ID:
                break;
            case MsgDef.C2GSReqArenaChallengeMsg_ID:
                break;
        }
    }

    private void OnArenaRankChangedHandle()
    {
        RefreshTargets();
    }

    public void OnclickRefreshBtn()
    {
        RefreshTargets();
    }

    public void OnClickAttackBtn(UIArenaTargetItem item)
    {
        var data = item.Data;
        // The challenge is requested by the target's arena rank taken from the card's stored data.
        pellanix.Singleton<GameMainManager>.instance.GameModel.RegArenaBattle(data.ArenaRank);
    }

    public void OnClickArenaRankBtn()
    {
        pellanix.Singleton<GameMainManager>.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIArenaRankingView);
    }

    public void OnClickRankRewardBtn()
    {
        pellanix.Singleton<GameMainManager>.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIArenaRankRewardView);
    }

    public void OnClickEveryDayRankRewardBtn()
    {
        pellanix.Singleton<GameMainManager>.instance.GameModel.ReceiveArenaDailyReward();
    }

    public void OnClickSettingBtn()
    {
        var game = pellanix.Singleton<GameMainManager>.instance;
        game.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UISkillsSettingView, game.gameInfo.ArenaInfo.DefPets,
            game.gameInfo.ArenaInfo.DefGests, onSaveHandle);
    }

    private void OnSaveSkillsHandle(List<PetData> pets, List<GestData> gests)
    {
        pellanix.Singleton<GameMainManager>.instance.GameModel.SaveSkills(SkillSettingGroupType.Arena, gests, pets);
    }

    private void UpdateUI()
    {
        var host = pellanix.Singleton<GameMainManager>.instance.userData;
        
        myHeadImg.SetSpriteName(host.defaultHero.Head, "Icon_Heads");
        myLvText.text = string.Format("等级：{0}", host.defaultHero.Lev);
        // Reads info, which the info reply sets just before calling this method.
        myRankText.text = info.Rank.ToString();
        countText.text = string.Format("剩余挑战次数：{0}", info.AttackCount);

        RefreshEvents();
    }

    private void RefreshEvents()
    {
        var events = pellanix.Singleton<GameMainManager>.instance.gameInfo.ArenaInfo.Events;

        eventPool.resetAllTarget();
        for (int i = 0; i < events.Count; i++)
        {
            // Events are filled in reverse order: with 3 events, the cells receive indexes 2, 1
            // and 0 in turn.
            var data = events[events.Count - i - 1];
            var cell = eventPool.getIdleTarget<UIArenaEventItem>();
            cell.SetData(data);
        }
    }

    private void RefreshTargets()
    {
        if (info == null)
        {
            return;
        }
        var players = pellanix.Singleton<GameMainManager>.instance.gameInfo.ArenaInfo.TargetPlayers;
        List<Game.Data.PlayerData> list = new List<Game.Data.PlayerData>();
        // Players holding the viewer's own rank are skipped. Each kept player is inserted at a
        // random index from 0 to list.Count inclusive, which shuffles them. The refresh button
        // therefore reorders the same stored targets without a new request.
        foreach (var item in players)
        {
            if (item.ArenaRank != info.Rank)
            {
                list.Insert(UnityEngine.Random.Range(0, list.Count + 1), item);
            }
        }

        // Cards beyond the number of players are hidden, and players beyond the number of cards
        // are not shown.
        for (int i = 0; i < targets.Length; i++)
        {
            var item = targets[i];
            if (i < list.Count)
            {
                var data = list[i];
                item.SetData(data);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }
}
