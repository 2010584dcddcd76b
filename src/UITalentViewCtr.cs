/*
 * Drives the talent screen, where the hero's talents are placed as toggles and the points of the
 * selected talent are shown beside a detail panel. Opening it refreshes the talent list, and that
 * selects a talent. Choosing a talent rebuilds its points, and choosing a point fills the panel.
 * The current talent and point are kept in two fields that the toggle handlers, the buttons and
 * the network replies all read. Reply handlers are added when the show ends and removed when the
 * hide ends, so replies only redraw the points while the view is up.
 */
using Game.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using pellanix;
using pellanix.ui;


public class UITalentViewCtr : UIBaseViewCtr
{
    public ToggleGroup talentToggleGroup;
    public ToggleGroup talentPointToggleGroup;
    //天赋列表
    public GameObjectPool talentItemPool;
    //小穴位列表
    public GameObjectPool smallPointPool;
    //大穴位列表
    public GameObjectPool bigPointPool;
    public UITalentPanel panel;
    //满级状态
    public GameObject fullBG;

    /// <summary>
    /// Set by the talent toggle handler and kept across refreshes, so that UpdateUI can select the
    /// same talent again by ID.
    /// </summary>
    [System.NonSerialized]
    private Talent curentTalent;

    /// <summary>
    /// Cleared whenever another talent is chosen, so that UpdatePoints falls back to choosing a
    /// root point.
    /// </summary>
    [System.NonSerialized]
    private TalentPoint curentTalentPoint;
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UITalentView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }
            return _viewData;
        }
    }

    /// <summary>
    /// The screen opens only when the default hero's level is 50 or more. At level 49 a tip is
    /// shown and false is returned.
    /// </summary>
    public override bool canOpen(params object[] data)
    {
        var hero = Singleton<GameMainManager>.instance.userData.defaultHero;
        if(hero.Lev < 50)
        {
            Tips.Show("经脉50级开放");
            return false;
        }
        return true;
    }

    protected override void StartShowWindow(object[] data)
    {
        UpdateUI();
    }

    /// <summary>
    /// The handlers are added here and removed in EndHideWindow. These two must stay paired, or a
    /// closed view would keep redrawing on replies.
    /// </summary>
    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CForgetTalentPointRetMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CTalentPointMsg_ID, OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CForgetTalentPointRetMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CTalentPointMsg_ID, OnNetRetHandle);
    }

    /// <summary>
    /// Both reply types only redraw the points of the current talent. The talent list is left as it
    /// is.
    /// </summary>
    void OnNetRetHandle(MsgDef id, object obj)
    {
        UpdatePoints(curentTalent);
    }

    /// <summary>
    /// Only the toggle turning on is handled, so the paired "off" event from the old toggle is
    /// ignored. The talent is read from the UITalentItem that holds the active toggle.
    /// </summary>
    public void OnTalentToggleChangeValue(bool isOn)
    {
        if(isOn)
        {
            var toggles = talentToggleGroup.ActiveToggles();
            foreach (var toggle in toggles)
            {
                if(toggle.isOn)
                {
                    var talentItem = toggle.GetComponentInParent<UITalentItem>();
                    curentTalent = talentItem.GetData();
                    curentTalentPoint = null;
                    UpdatePoints(curentTalent);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Works like the talent handler, but it only updates the current point and the panel, without
    /// rebuilding the cells.
    /// </summary>
    public void OnTalentPointToggleChangeValue(bool isOn)
    {
        if(isOn)
        {
            var toggles = talentPointToggleGroup.ActiveToggles();
            foreach (var toggle in toggles)
            {
                if(toggle.isOn)
                {
                    var talentPoint = toggle.GetComponentInParent<UITalentPointCell>();

                    curentTalentPoint = talentPoint.GetData();
                    panel.SetData(curentTalentPoint);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Adds up the reset items of every point of the current talent by item ID. For example, two
    /// points that both have ResetItem 7 with counts 2 and 3 give a single entry with Count 5.
    /// Points whose ResetItem is 0 add nothing, and if nothing is collected a tip is shown instead
    /// of the confirm dialog.
    /// </summary>
    public void OnClickResetPointsBtn()
    {
        var message = string.Format("确定重置{0}所有穴位吗？", curentTalent.Name);
        var dict = new Dictionary<int,IItemCellData>();
        foreach(var item in curentTalent.TalentPointValues)
        {
            if(item.ResetItem != 0)
            {
                if(dict.ContainsKey(item.ResetItem))
                {
                    ((PropsData)dict[item.ResetItem]).Count += item.ResetItemCount;
                }
                else
                {
                    dict.Add(item.ResetItem, new PropsData(item.ResetItem, 0){ Count = item.ResetItemCount});
                }
            }
        }
        if(dict.Count > 0)
        {
            Alert.Show("重置穴位", message, 3u,
                (uint flag)=>
                {
                    // The reset is sent and the UI redrawn only when the dialog callback gets 1.
                    // Any other flag does nothing.
                    if(flag == 1u)
                    {
                        //请求 服务端 并刷新UI
                        Singleton<GameMainManager>.instance.GameModel.ResetTalent(curentTalent.ID);

                        UpdateUI();
                        UpdatePoints(curentTalent);
                    }
                },
                "确定", "取消", new List<IItemCellData>(dict.Values), TextAnchor.MiddleCenter);
        }
        else
        {
            Tips.Show("没有可以重置的穴位点");
        }
    }

    public void OnClickLvUpBtn()
    {
        Singleton<GameMainManager>.instance.GameModel.TalentPointLvUp(curentTalent.ID, curentTalentPoint.ID);
    }

    /// <summary>
    /// Puts every talent back in the pool, then places each cell at its configured position.
    /// Talents are sorted by descending ID, so IDs 1, 2, 3 are laid out as 3, 2, 1.
    /// </summary>
    void UpdateUI()
    {
        talentItemPool.resetAllTarget();

        var talents = new List<Talent>(Singleton<GameMainManager>.instance.userData.defaultHero.TalentValues);
        talents.Sort((l,r)=>{ return r.ID.CompareTo(l.ID);});
        for (int i = 0; i < talents.Count; i++)
        {
            var item = talents[i];

            var cell = talentItemPool.getIdleTarget<UITalentItem>();
            cell.SetData(item);

            RectTransform rt = cell.transform as RectTransform;
            rt.anchoredPosition = item.Pos.GetVector();

            // With no talent chosen yet, each talent without a Parent is switched on. Otherwise
            // only the talent matching the stored ID is switched on, which keeps the selection
            // across redraws. Setting isOn raises the toggle's onValueChanged event.
            if(curentTalent == null)
            {
                if(item.Parent == null) cell.GetComponentInChildren<Toggle>().isOn = true;
            }
            else if(item.ID == curentTalent.ID)
            {
                cell.GetComponentInChildren<Toggle>().isOn = true;
            }
        }
    }

    /// <summary>
    /// Turns all point toggles off and empties both pools first, so that no old cells or old
    /// selection survive. Each point then goes to the small pool or the big pool by its Type, again
    /// in descending ID order.
    /// </summary>
    void UpdatePoints(Talent talent)
    {
        talentPointToggleGroup.SetAllTogglesOff();
        smallPointPool.resetAllTarget();
        bigPointPool.resetAllTarget();
     
        var points = new List<TalentPoint>(talent.TalentPointValues);
        points.Sort((l,r)=>{ return r.ID.CompareTo(l.ID);});
        for (int i = 0; i < points.Count; i++)
        {
            var item = points[i];

            GameObjectPool pool = null;
            if(item.Type == TalentPointType.Small)
            {
                pool = smallPointPool;
            }
            else
            {
                pool = bigPointPool;
            }

            var cell = pool.getIdleTarget<UITalentPointCell>();

            RectTransform rt = cell.transform as RectTransform;
            rt.anchoredPosition = item.Pos.GetVector();
            cell.SetData(item);

            // While no point is chosen, panel.SetData runs for each point in turn, so the panel
            // ends up showing the last one iterated, which is the lowest ID.
            if(curentTalentPoint == null)
            {
                if(item.Parent == null) cell.GetComponentInChildren<Toggle>().isOn = true;
                panel.SetData(item);
            }
            else if(item.ID == curentTalentPoint.ID)
            {
                cell.GetComponentInChildren<Toggle>().isOn = true;
            }
        }

        // The full background is shown once the activated count reaches the activable count. For
        // example, 5 of 5 shows it and 4 of 5 hides it.
        fullBG.SetActive(talent.ActivedPointCount >= talent.ActivablePointCount);
    }
}
