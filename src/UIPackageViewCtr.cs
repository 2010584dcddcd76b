/*
 * Bag window that splits the player's items into four tab lists (all items plus three item types).
 * It shows the active tab in a dynamic grid and describes the selected item in a detail panel.
 * UpdateUI rebuilds and sorts the lists from user data, reapplies the remembered tab and blanks
 * the details. It runs on show and again on each inventory, add, delete, compose or use reply
 * while the window is visible. The action and discard buttons open the confirm popup with mode 2,
 * 1 or 3, except secret books with a reward, which are used directly.
 */
using DG.Tweening;
using Game.Data;
using pellanix.net;
using pellanix.ui;
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIPackageViewCtr : UIBaseViewCtr
{
    #region 模板参数
    public DynamicGridLayoutGroup AutoScrollView;
    public ItemCell Cell;
    public GameObject ItemStateImg;
    public Text ItemNameText;
    public Text ItemCountText;
    public Text[] ConditionTexts;
    public Text DescText;
    public Button[] Buttons;
    public GameObject ConditionPanel;
    public LayoutGroup layoutGroup;
    #endregion

    /// <summary>
    /// The four lists are rebuilt on every refresh. allList holds every item; each of the others
    /// holds only items of its type.
    /// </summary>
    private List<PropsData> allList = new List<PropsData>();
    private List<PropsData> caiLiaoList = new List<PropsData>();
    private List<PropsData> miJiList = new List<PropsData>();
    private List<PropsData> daoJuList = new List<PropsData>();
    private PropsData selectedProps;
    /// <summary>
    /// Kept across refreshes, so an update stays on the same tab.
    /// </summary>
    private int tabIndex = 0;

    public override UIViewData viewData
    {
        get
        {

            if (this._viewData == null)
            {

                this._viewData = new UIViewData
                {

                    id = UISettings.UIViewID.UIPackageView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow

                };

            }

            return this._viewData;

        }
    }

    protected override void StartShowWindow(object[] data)
    {
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        // Each of these five replies triggers a full refresh. The same five handlers are removed
        // in EndHideWindow.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CItemPackageMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAddItemMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDelItemMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CCompoundItemRetMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUseItemRetMsg_ID, OnUpdateUIHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CItemPackageMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAddItemMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDelItemMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CCompoundItemRetMsg_ID, OnUpdateUIHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUseItemRetMsg_ID, OnUpdateUIHandle);
    }

    public void OnUpdateUIHandle(MsgDef msg, object obj)
    {
        UpdateUI();
    }

    public void OnSelectedItem(UIPackageItemCell cell)
    {
        // Cells also report when they turn off. Only a cell that turns on changes the selection.
        if (cell.toggle.isOn)
        {
            selectedProps = cell.GetData();
            UpdateItemDetails(selectedProps);
        }
    }

    public void OnSelectedTabBar(int index)
    {
        tabIndex = index;
        // Indices 0 to 3 map to all, CaiLiao, MiJi and DaoJu. Any other index only stores the
        // value and leaves the grid as it was.
        switch (index)
        {
            case 0:
                AutoScrollView.SetData(allList);
                break;
            case 1:
                AutoScrollView.SetData(caiLiaoList);
                break;
            case 2:
                AutoScrollView.SetData(miJiList);
                break;
            case 3:
                AutoScrollView.SetData(daoJuList);
                break;
        }
    }

    public void OnClickActionBtn()
    {
        // The checks run in this order, so a composable item always opens compose mode even if it
        // could also be used.
        if (selectedProps.ComposeID > 0)
        {
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIItemConfirmView, selectedProps, 2);
        }
        else if (selectedProps.Type == PropsType.MiJi && selectedProps.RewardID > 0)
        {  //修炼与心法不弹窗
            // Secret books with a reward are used one at a time, with no confirm popup.
            Singleton<GameMainManager>.instance.GameModel.UseProps(selectedProps.InstanceID, 1);
        }
        else if (selectedProps.IsCanUse)
        {
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIItemConfirmView, selectedProps, 1);
        }
    }

    public void OnClickThrowUpBtn()
    {
        Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIItemConfirmView, selectedProps, 3);
    }

    private void UpdateUI()
    {

        allList.Clear();
        caiLiaoList.Clear();
        miJiList.Clear();
        daoJuList.Clear();

        var list = Singleton<GameMainManager>.instance.userData.ItemPackValues;
        foreach (var item in list)
        {
            allList.Add(item);
            // Types other than the three listed appear only in allList.
            switch (item.Type)
            {
                case PropsType.CaiLiao:
                    caiLiaoList.Add(item);
                    break;
                case PropsType.MiJi:
                    miJiList.Add(item);
                    break;
                case PropsType.DaoJu:
                    daoJuList.Add(item);
                    break;
            }
        }

        Sort(allList);
        Sort(caiLiaoList);
        Sort(miJiList);
        Sort(daoJuList);

        OnSelectedTabBar(tabIndex);
        // Details are blanked after each refresh, so the player must pick an item again.
        UpdateItemDetails(null);
    }

    private void UpdateItemDetails(PropsData props)
    {
        // The detail branch needs both an item and a current stack of its type. Otherwise the code
        // falls through and blanks everything.
        if (props != null)
        {
            var temp = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(props.TypeID);
            if (temp != null)
            {

                Cell.SetData(props);
                ItemNameText.text = props.Name;
                ItemCountText.text = "总数：" + temp.Count;
                // The condition panel appears only when at least one of level, school, sex or gest
                // phase is set.
                if (props.Lv > 0 || props.School > 0 || props.Sex != 0 || props.GestPhase != 0)
                {
                    ConditionPanel.SetActive(true);
                    // Turning the layout group off and on marks it for a rebuild, so the panel's
                    // layout updates.
                    layoutGroup.enabled = false;
                    layoutGroup.enabled = true;

                    List<string> texts = new List<string>();
                    if (props.Lv > 0)
                    {
                        texts.Add("角色等级：" + props.Lv);
                    }
                    if (props.School > 0)
                    {
                        texts.Add("门派：" + props.School);
                    }
                    if (props.Sex != 0)
                    {
                        texts.Add("性别：" + GameDef.SexTypeToString(props.Sex));
                    }
                    if (props.GestPhase != 0)
                    {
                        texts.Add($"{GameDef.ZhaoShiTagToString(props.GestPhase)}境界：{props.GestPhaseLv}");
                    }

                    // Conditions fill the text slots in order and leftover slots are cleared. For
                    // example, with level and sex set and four slots, slots 0 and 1 get text and
                    // slots 2 and 3 are emptied.
                    for (int i = 0; i < ConditionTexts.Length; i++)
                    {
                        if (i < texts.Count)
                        {
                            ConditionTexts[i].text = texts[i];
                        }
                        else
                            ConditionTexts[i].text = string.Empty;
                    }

                }
                else
                {
                    ConditionPanel.SetActive(false);
                }
                DescText.text = props.Desc;
                ItemStateImg.SetActive(false);
                // Buttons: 0 learns a secret book, 1 uses, 2 composes, 3 discards. At most one of
                // 0 to 2 is shown, chosen in the same order as OnClickActionBtn.
                Buttons[0].gameObject.SetActive(false);
                Buttons[1].gameObject.SetActive(false);
                Buttons[2].gameObject.SetActive(false);

                if (props.ComposeID > 0)
                {
                    Buttons[2].gameObject.SetActive(true);
                    var config = Singleton<GameMainManager>.instance.config.GetComposeByID(props.ComposeID);
                    // Compose is enabled once the owned total reaches the first ingredient's
                    // count. For example, owning 7 of a recipe needing 10 leaves it disabled.
                    Buttons[2].interactable = temp.Count >= (config.GetComposeCells()[0] as PropsData).Count;
                }
                else if (props.Type == PropsType.MiJi && props.RewardID > 0)
                {
                    var curHero = Singleton<GameMainManager>.instance.userData.defaultHero;
                    var rewardConfig = Singleton<GameMainManager>.instance.config.GetRewardByID(props.RewardID);
                    bool isLearned = false;
                    // A reward that teaches a gest is checked first. Only when LearnGest is 0 is
                    // LearnExercise checked against the hero's pets.
                    if (rewardConfig != null && rewardConfig.LearnGest != 0)
                    {
                        //已经学会
                        GestData gestData = curHero.GetGestByTypeID(rewardConfig.LearnGest);
                        if (gestData != null)
                        {
                            isLearned = true;
                        }
                    }
                    else if (rewardConfig != null && rewardConfig.LearnExercise != 0)
                    {
                        //已经学会
                        PetData petData = curHero.GetPetByTypeID(rewardConfig.LearnExercise);
                        if (petData != null)
                        {
                            isLearned = true;
                        }
                    }
                    ItemStateImg.SetActive(isLearned);
                    Buttons[0].gameObject.SetActive(true);
                    // Enabled only when the book is not yet learned, the hero's level is at least
                    // props.Lv, and either no gest phase is required or the hero's level in that
                    // phase is at least GestPhaseLv. For example, a required phase level 3 with a
                    // hero phase level of 2 disables it.
                    Buttons[0].interactable = !isLearned && curHero.Lev >= props.Lv && (props.GestPhase == 0 || !(curHero.GetGestPhase(props.GestPhase).Lev < props.GestPhaseLv));

                }
                else if (props.IsCanUse)
                {
                    Buttons[1].gameObject.SetActive(true);
                    Buttons[1].interactable = props.IsCanUse;
                }
                // Discard is always shown for a valid item and is enabled by IsCanDiscard.
                Buttons[3].gameObject.SetActive(true);
                Buttons[3].interactable = props.IsCanDiscard;
                return;

            }
        }

        Cell.SetData(null);
        ItemNameText.text = string.Empty;
        ItemCountText.text = string.Empty;
        ConditionPanel.SetActive(false);
        // Clears four condition slots by index, so ConditionTexts needs at least four entries.
        ConditionTexts[0].text = string.Empty;
        ConditionTexts[1].text = string.Empty;
        ConditionTexts[2].text = string.Empty;
        ConditionTexts[3].text = string.Empty;
        DescText.text = string.Empty;
        ItemStateImg.SetActive(false);
        foreach (var item in Buttons)
        {
            item.gameObject.SetActive(false);
        }
    }

    private void Sort(List<PropsData> list)
    {
        list.Sort((l, r) =>
        {
            // Sorts ascending by TypeID, then by Count for equal types. For example, (type 5,
            // count 3), (type 2, count 9), (type 5, count 1) sorts to type 2, then type 5 count 1,
            // then type 5 count 3.
            return l.TypeID > r.TypeID ? 1 : (l.TypeID < r.TypeID ? -1 : (l.Count > r.Count ? 1 : (l.Count < r.Count ? -1 : 0)));
        });
    }
}
