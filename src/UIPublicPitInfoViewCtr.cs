/*
 * Popup that shows one public pit, passed in when the window opens, in one of two panels. An empty
 * pit shows its reward, yield and idle time; an occupied pit shows the holder and their skill
 * loadout. When the pit is the player's own (its ID equals PublicPitInfo.PitID), the panel shows
 * income and the cancel button; otherwise it shows the battle button. Pit-info and skill-group
 * replies are handled only while the window is shown, and each one redraws from the held pit data.
 * Each action button calls the game model and then closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using pellanix.ui;
using pellanix;
using System.Collections.Generic;
using Game.Data;
using System;
using UnityEngine.EventSystems;

public class UIPublicPitInfoViewCtr : UIBaseViewCtr, IPointerClickHandler
{
    public GameObject fullPitPanel;
    public Text nameText;
    public Text titleText;
    public ItemCell[] gestCells;
    public ItemCell[] petCells;
    public Button cancelBtn;
    public Button battleBtn;
    public GameObject emptyPitPanel;
    public ItemCell cell;
    public Text countText;
    public Text timeText;

    /// <summary>
    /// The pit passed as the first window argument; every panel and action reads it.
    /// </summary>
    private PublicPitInfoData.PitData data;

    private OnSaveSkillsHandle onSaveHandle;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIPublicPitInfoView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                };
            }
            return _viewData;
        }
    }

    void Start()
    {
        // The delegate is stored once, so the same handler object is handed to the skill settings
        // window, which calls it with the edited lists.
        onSaveHandle = OnSaveSkillsHandle;
    }

    protected override void StartShowWindow(object[] data)
    {
        this.data = data[0] as PublicPitInfoData.PitData;
        UpdateUI();
        // Handlers are added after the first draw and removed in EndHideWindow, so replies redraw
        // the popup only while it is open.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqPitInfoRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CSetSkillGroupRetMsg_ID, OnNetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqPitInfoRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CSetSkillGroupRetMsg_ID, OnNetHandle);
    }

    public void OnClickBattleBtn()
    {
        GameMainManager.Instance.GameModel.AttackPitPlayer(data.ID);
        OnClickClose();
    }

    public void OnClickCancelBtn()
    {
        GameMainManager.Instance.GameModel.StopMining();
        OnClickClose();
    }

    public void OnClickOccupyBtn()
    {
        GameMainManager.Instance.GameModel.StartMining(data.ID);
        OnClickClose();
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        // Tapping the popup opens skill settings only for a high-grade pit that is occupied and is
        // the player's own pit.
        if (data != null)
        {
            if (data.Type == PublicPitType.High)
            {
                if (data.Player != null && data.ID == GameMainManager.Instance.gameInfo.PublicPitInfo.PitID)
                {
                    OnSettingSkills();
                }
            }
        }
    }

    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        if (data.Player == null)
        {
            ShowEmptyPanel();
        }
        else
        {
            ShowFullPanel();
        }
    }

    private void ShowEmptyPanel()
    {
        fullPitPanel.SetActive(false);
        emptyPitPanel.SetActive(true);

        cell.SetData(data.Reward);
        countText.text = string.Format("产量：{0}", data.Reward.Count);
        // Here data.Time is passed to TimeSpan as a count of seconds.
        timeText.text = string.Format("挂机时间：{0}",GameUtils.ToTimeStr(new TimeSpan(0, 0, data.Time)));
    }

    private void ShowFullPanel()
    {
        fullPitPanel.SetActive(true);
        emptyPitPanel.SetActive(false);

        nameText.text = string.Format("{0} （{1}）", data.Player.Name, data.Player.Level);
        if (data.ID == GameMainManager.Instance.gameInfo.PublicPitInfo.PitID)
        {
            // StartTime plus data.Time minus the current Timestamp is divided by 60, truncated,
            // floored at 0 and used as minutes. For example, 1000 + 3600 - 2200 = 2400 gives 40
            // minutes, and a value already past shows 0.
            int seconds = Mathf.Max((int)(GameMainManager.Instance.gameInfo.PublicPitInfo.StartTime + data.Time - GameMainManager.Instance.gameInfo.Timestamp) / 60, 0);
            TimeSpan time = new TimeSpan(0, seconds, 0);

            titleText.text = string.Format("挂机收益：{0}{1}（{2}）",
                data.Reward.Count, data.Reward.Name, GameUtils.ToTimeStr(time));
            UpdateSkillsInfo(data.Player);
            
            battleBtn.gameObject.SetActive(false);
            cancelBtn.gameObject.SetActive(true);
        }
        else
        {
            titleText.text = string.Format("{0} {1}级", data.Player.Name, data.Player.Level);
            UpdateSkillsInfo(data.Player);
            
            battleBtn.gameObject.SetActive(true);
            cancelBtn.gameObject.SetActive(false);
        }

    }

    private void UpdateSkillsInfo(PlayerData player)
    {
        // All slots are cleared first, so a slot with no matching entry in the player's lists ends
        // up empty.
        foreach (var item in gestCells)
        {
            item.SetData(null);
        }
        foreach (var item in petCells)
        {
            item.SetData(null);
        }
        foreach (var data in player.GestInfo)
        {
            // Pos is 1-based: Pos 1 fills cell 0, and a position past the last cell is skipped.
            var index = data.Pos - 1;
            if (index < gestCells.Length)
            {
                gestCells[index].SetData(data);
            }
        }
        foreach (var data in player.PetInfo)
        {
            var index = data.Pos - 1;
            if (index < petCells.Length)
            {
                petCells[index].SetData(data);
            }
        }
    }

    private void OnSettingSkills()
    {
        // Passes the holder's pet and gest lists, plus the cached save delegate, as window
        // arguments.
        GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UISkillsSettingView, data.Player.PetInfo, data.Player.GestInfo, onSaveHandle);
    }

    private void OnSaveSkillsHandle(List<PetData> pets, List<GestData> gests)
    {
        // The handler receives pets then gests and passes them to SaveSkills as gests then pets,
        // under the PublicPit group.
        GameMainManager.Instance.GameModel.SaveSkills(SkillSettingGroupType.PublicPit, gests, pets);
    }
}
