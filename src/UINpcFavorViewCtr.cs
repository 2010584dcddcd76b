/*
 * Shows the friendship panel for one NPC. When it opens with an NPC id, it looks up the NPC's zone
 * config, its friend definition and the player's favor data. From these it draws the level, title
 * sprite, head icon, progress bars, liked gift items, level rewards and favor events. Clicks on
 * liked items build up a gift selection, and the second slider previews the experience that gift
 * would add. The gift, reward and event buttons then call the game model or start a battle, dialog
 * or story. While the window is shown, two server messages make it redraw everything through
 * UpdateUI.
 */
using System;
using System.Collections.Generic;
using cfg;
using Game.Data;
using pellanix;
using pellanix.assets;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// NPC交情面板
/// </summary>
public class UINpcFavorViewCtr : UIBaseViewCtr
{
    #region UIElement
    public Image headImg;
    public Image titleImg;
    public Text nameText;
    public Text lvText;
    public Slider curSlider;
    public Slider nextSlider;
    public Text sliderText;
    public GameObjectPool favorItemPool;
    public GameObjectPool titleRewardPool;
    public GameObjectPool favorEventPool;
    public Sprite[] TitleSprites;
    #endregion

    // 送礼选中的物品
    private int selectedPropsID;
    /// <summary>
    /// The gift selection: a type id and a count. An id of 0 means nothing is selected, and
    /// OnClickGivingGigtBtn sends nothing unless both values are nonzero.
    /// </summary>
    private int selectedCount;

    /// <summary>
    /// Set in StartShowWindow. If npcFavor is null, UpdateUI draws nothing and the reward and gift
    /// buttons do nothing.
    /// </summary>
    private int npcID;
    private ZonesNpcDefine npcDefine;
    private FriendDefine npcFavorDefine;
    private NpcFavorData npcFavor;

    /// <summary>
    /// Built on first access and cached in _viewData. It describes a popup that closes when the
    /// player touches outside it, over a semi-transparent backdrop.
    /// </summary>
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UINpcFavorView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    /// <summary>
    /// data[0] must be a boxed int NPC id, or the cast throws. The panel opens only for NPCs whose
    /// FriendId is positive.
    /// </summary>
    public override bool canOpen(params object[] data)
    {
        int npcID = (int)data[0];
        ZonesNpcDefine zonesNpc = GameMainManager.instance.config.GetZonesNpcByID(npcID);
        if (zonesNpc.FriendId > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The selection is cleared on every open so that a count picked for one NPC never carries over
    /// to the next.
    /// </summary>
    protected override void StartShowWindow(object[] data)
    {
        npcID = (int)data[0];
        selectedPropsID = 0;
        selectedCount = 0;
        npcDefine = GameMainManager.instance.config.GetZonesNpcByID(npcID);
        npcFavorDefine = GameMainManager.instance.config.GetFriendByID(npcDefine.FriendId);
        npcFavor = GameMainManager.instance.gameInfo.GetNpcFavorInfo(npcDefine.FriendId);
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        // Handlers are added after the show finishes and removed after the hide finishes.
        // OnNetHandle therefore redraws only while the panel is visible, and both messages share
        // that one handler.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CNPCFriendInfoMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CFriendEventInfoMsg_ID, OnNetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CNPCFriendInfoMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CFriendEventInfoMsg_ID, OnNetHandle);
    }

    /// <summary>
    /// 送礼
    /// </summary>
    public void OnClickGivingGigtBtn()
    {
        if(npcFavor != null && selectedPropsID != 0 && selectedCount != 0)
        {
            GameMainManager.instance.GameModel.GaveGift(npcFavor.FavorId, selectedPropsID, selectedCount);
        }
    }

    /// <summary>
    /// 选择物品送礼
    /// </summary>
    public void OnClickLikeItem(ItemCell cell)
    {
        // The cell's data is the PropsData that UpdateLikeItems placed in it from
        // npcFavor.LikeProps.
        AddLikeItem(cell.GetData() as PropsData);
    }

    /// <summary>
    /// 领取交情等级奖励
    /// </summary>
    public void OnClickGetLvRewardBtn(UINpcFavorTitleItem item)
    {
        if (npcFavor != null)
        {
            // Requests the reward for the favor level shown on the clicked title item.
            int favorLv = item.Lv;
            GameMainManager.instance.GameModel.GetFavorLvReward(npcFavor.FavorId, favorLv);
        }
    }


    /// <summary>
    /// 点击交情事件按钮
    /// </summary>
    public void OnClickEventBtn(UINpcFavorEventItem item)
    {
        NpcFavorData.FavorEvent favorEvent = item.Data;
        ExecuteEvent(favorEvent);
    }

    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void UpdateUI()
    {
        ZonesNpcDefine npc = npcDefine;
        NpcFavorData npcFavor = this.npcFavor;
        if (npcFavor != null)
        {
            int favorLv = npcFavor.FavorLv;
            int exp = npcFavor.FavorExp;

            nameText.text = npc.Name;
            lvText.text = string.Format("交情等级：{0}", favorLv);
            // Clamps the level to a valid sprite index. With 3 sprites, level 0 gives 0, level 2
            // gives 1 and level 5 gives 2.
            int titleIndex = Mathf.Max(0, Mathf.Min(TitleSprites.Length - 1, favorLv - 1));
            titleImg.sprite = TitleSprites[titleIndex];

            string atlasPath = FilePathTools.GetSpriteAtlasPath("Icon_Heads");
            // The atlas loads asynchronously, so the head sprite is set later inside the callback,
            // using the NPC captured when this refresh ran.
            AssetsManager.instance.LoadAssetAsync<UnityEngine.U2D.SpriteAtlas>(atlasPath, (sa) =>
            {
                headImg.sprite = sa.GetSprite(npc.Icon);
            });

            // The config for level favorLv + 1 holds the experience needed to reach it. For
            // example, exp 30 with Favor 120 gives a bar of 0.25 and the text "30/120". At the
            // last level the lookup returns null, both bars are zeroed and sliderText keeps its
            // old text.
            FriendLvDefine nextLvDefine = GameMainManager.instance.config.GetFriendLvByID(favorLv + 1);
            if (nextLvDefine != null)
            {
                curSlider.value = (float)exp / (float)nextLvDefine.Favor;
                // Clears any gift preview, because the liked items are rebuilt below without a
                // highlight.
                nextSlider.value = 0;
                sliderText.text = string.Format("{0}/{1}", exp, nextLvDefine.Favor);
            }
            else
            {
                curSlider.value = 0;
                nextSlider.value = 0;
            }

            UpdateLikeItems();
            UpdateTitleRewards();
            UpdateFavorEvents();
        }
    }

    /// <summary>
    /// 刷新喜好物品
    /// </summary>
    private void UpdateLikeItems()
    {
        selectedPropsID = 0;
        selectedPropsID = 0;
        // Rebuilds the liked-item cells from scratch. Each one shows "0/owned" with its highlight
        // image turned off.
        List<PropsData> likeProps = npcFavor.LikeProps;
        favorItemPool.resetAllTarget();
        foreach (PropsData prop in likeProps)
        {
            // Reads the owned count from the player's inventory. An item the player doesn't have
            // shows 0.
            PropsData itemData = GameMainManager.instance.userData.GetItemByTypeID(prop.TypeID);
            ItemCell item = favorItemPool.getIdleTarget<ItemCell>();
            item.SetData(prop);
            item.Text = string.Format("{0}/{1}", 0, itemData == null ? 0 : itemData.Count);
            item.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// 刷新称谓奖励
    /// </summary>
    private void UpdateTitleRewards()
    {
        NpcFavorData npcFavor = this.npcFavor;
        titleRewardPool.resetAllTarget();
        // The loop variable is the list index, not a level. Rewards in the UnReceivable state get
        // no title item.
        for (int favorLv = 0; favorLv < npcFavor.FavorRewards.Count; favorLv++)
        {
            NpcFavorData.FavorReward reward = npcFavor.FavorRewards[favorLv];
            if(reward.State != RewardState.UnReceivable)
            {
                UINpcFavorTitleItem titleItem = titleRewardPool.getIdleTarget<UINpcFavorTitleItem>();
                titleItem.SetData(reward);
            }
        }
    }

    /// <summary>
    /// 添加喜好物品
    /// </summary>
    private void AddLikeItem(PropsData data)
    {
        PropsData itemData = GameMainManager.instance.userData.GetItemByTypeID(data.TypeID);
        // Clicking the same item again adds one to the count. Clicking a different item restarts
        // the count at 1.
        if (data.TypeID == selectedPropsID)
        {
            selectedCount++;
        }
        else
        {
            selectedPropsID = data.TypeID;
            selectedCount = 1;
        }
        // Caps the count at the amount owned. Owning 2 and clicking three times gives 1, 2, 2.
        // Owning none gives 0, which keeps the gift button inactive.
        selectedCount = Mathf.Min(selectedCount, itemData == null ? 0 : itemData.Count);

        // After the preview, every active cell is redrawn. Only the clicked one is highlighted and
        // shows "selected/owned".
        UpdateNextSlider(selectedPropsID, selectedCount);
        List<ItemCell> list = favorItemPool.getActiveTargets<ItemCell>();
        foreach (ItemCell item in list)
        {
            PropsData prop = item.GetData() as PropsData;
            PropsData propData = GameMainManager.instance.userData.GetItemByTypeID(prop.TypeID);
            // This is a reference comparison. It matches because each cell holds the same
            // PropsData object that the click passed in.
            if (prop == data)
            {
                item.GetComponent<Image>().enabled = true;
                item.Text = string.Format("{0}/{1}", selectedCount, propData == null ? 0 : propData.Count);
            }
            else
            {
                item.GetComponent<Image>().enabled = false;
                item.Text = string.Format("{0}/{1}", 0, propData == null ? 0 : propData.Count);
            }
        }
    }

    /// <summary>
    /// 更新交情增长滚动条
    /// </summary>
    private void UpdateNextSlider(int propsID, int count)
    {
        int curLv = npcFavor.FavorLv;
        int curExp = npcFavor.FavorExp;
        // The gained experience is the per-item favor value from the friend definition times the
        // count. For example, curExp 30, 10 per item and 3 items give (30+30)/120 = 0.5. At the
        // last level the preview bar is left as it is.
        int addExp = npcFavorDefine.GetAddFavorWithPropsID(propsID) * count;
        FriendLvDefine nextLvDefine = GameMainManager.instance.config.GetFriendLvByID(curLv + 1);
        if (nextLvDefine != null)
        {
            nextSlider.value = (float)(curExp + addExp) / nextLvDefine.Favor;
        }
    }

    /// <summary>
    /// 刷新交情事件
    /// </summary>
    private void UpdateFavorEvents()
    {
        int curLv = npcFavor.FavorLv;
        List<NpcFavorData.FavorEvent> events = npcFavor.FavorEvents;
        FriendLvDefine friendLvDefine = GameMainManager.instance.config.GetFriendLvByID(curLv + 1);
        favorEventPool.resetAllTarget();

        foreach (NpcFavorData.FavorEvent favorEvent in events)
        {
            // An event is listed if it is receivable or belongs to the current level.
            if(favorEvent.state == RewardState.Receivable || favorEvent.Lv == curLv)
            {
                UINpcFavorEventItem item = favorEventPool.getIdleTarget<UINpcFavorEventItem>();
                item.SetData(favorEvent);

                float posX = 0;
                // Events from other levels stay clickable and sit at the bar's start if lower or
                // its end if higher. Current-level events sit at Exp/Favor, so 60/120 places them
                // at 0.5, and they are clickable only when receivable.
                if (favorEvent.Lv != curLv)
                {
                    item.Interactable = true;
                    posX = (favorEvent.Lv < curLv) ? 0 : 1;
                }
                else
                {
                    item.Interactable = (favorEvent.state == RewardState.Receivable);
                    posX = (float)favorEvent.Exp / friendLvDefine.Favor;
                }

                // Setting both anchors to the same point and zeroing anchoredPosition puts the
                // item at fraction posX of its parent's width, centered vertically.
                RectTransform rt = item.transform as RectTransform;
                rt.anchorMin = new Vector2(posX, 0.5f);
                rt.anchorMax = new Vector2(posX, 0.5f);
                rt.anchoredPosition = Vector2.zero;
            }
        }
    }

    /// <summary>
    /// Battle events start a FavorBoss fight: the player's default hero against the actor whose id
    /// is the event Value, carrying the favor and event ids. Dialog and Story events show their
    /// content and report the event finished at once. Other types do nothing.
    /// </summary>
    private void ExecuteEvent(NpcFavorData.FavorEvent favorEvent)
    {
        if(favorEvent.Type == FavorEventType.Battle)
        {
            int actorID = favorEvent.Value;
            ActorsDefine actor = GameMainManager.instance.config.GetActorsByID(actorID);
            BattleBaseData battleData = new BattleBaseData();
            battleData.BattleType = BattleType.FavorBoss;
            battleData.FavorID = npcFavor.FavorId;
            battleData.FavorEventID = favorEvent.ID;
            battleData.FriendsList.Add(new BattleHeroData(GameMainManager.instance.userData.defaultHero));
            battleData.EnemyList.Add(new BattleHeroData(HeroData.Create(actor)));
            GameMainManager.instance.GoToBattle(battleData);
        }
        else if (favorEvent.Type == FavorEventType.Dialog)
        {
            int dialogID = favorEvent.Value;
            DialogData dialog = GameMainManager.instance.gameInfo.DialogInfo.GetDialog(dialogID);
            GameMainManager.instance.dialogManager.ShowDialog(dialog);
            GameMainManager.instance.GameModel.FinishFavorEvent(npcFavor.FavorId, favorEvent.ID);
        }
        else if (favorEvent.Type == FavorEventType.Story)
        {
            int storyID = favorEvent.Value;
            GameMainManager.instance.storyManager.StartStory(storyID);
            GameMainManager.instance.GameModel.FinishFavorEvent(npcFavor.FavorId, favorEvent.ID);
        }
    }
}
