/*
 * Runs the hero's technique screen. UpdateUI groups the hero's owned GestData by type into
 * gestDic, plus an All list. It also adds placeholders with InstanceID 0 for techniques that a
 * MiJi item in the pack would teach. UpdatePage fills pooled cells with one 14-item page of the
 * selected tag, UpdateEquipGest fills the equip slots, and UpdateRedDots marks tags that have a
 * learnable placeholder. Dropping an owned technique on a slot, or dragging one out onto the
 * unload area, sends an equip request. Server replies arrive through network handlers, registered
 * only while the view is shown, and redraw the screen.
 */
using Game.Data;
using Pb;
using pellanix;
using pellanix.ui;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGestViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public Toggle allToggle;

    public GameObject[] nextPageBtns;
    public UIGestCell[] equipGestCellList;
    public GameObject[] redDots;

    const int defaultGestID = 10000;
    Dictionary<ZhaoShiTag, List<GestData>> gestDic;
    ZhaoShiTag zhaoshiTag = ZhaoShiTag.All;
    const int MAX_COUNT_ONE_PAGE = 14;

    int page;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData() { id = UISettings.UIViewID.UIGestView, type = UISettings.UIViewType.Fixed , showMode = UISettings.UIViewShowMode.HideOtherWindow };
            }
            return _viewData;
        }
    }

    HeroData hero
    {
        get
        {
            return GameMainManager.instance.userData.defaultHero;
        }
    }

    void Awake()
    {
        for (int i = 0; i < equipGestCellList.Length; i++)
        {
            var cell = equipGestCellList[i];
            // Slots accept only owned techniques (InstanceID > 0), so placeholders for unlearned
            // ones cannot be dropped in.
            cell.isDropReceive = (item) =>
            {
                var gestData = item as GestData;
                return gestData.InstanceID > 0;
            };
            cell.onDrop.AddListener((target) => {
                // The slot's CellTag string is parsed as the equip position; int.Parse throws if
                // it is not a number.
                DropHandle(target.GetData() as GestData, int.Parse(target.CellTag));
            });
            cell.onClick.RemoveAllListeners();
            cell.onClick.AddListener((target) => {
                OnClickGestCell(target.GetData() as GestData);
            });
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        allToggle.isOn = true;
        // Rebuilds gestDic before any page is shown; UpdatePage reads gestDic and needs it
        // non-null.
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CGestReplaceRetMsg_ID, new Action<MsgDef, object>(OnReplaceGestHandle));
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpdateHeroSkillMsg_ID, new Action<MsgDef, object>(OnUpdateGest));
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CGestLvUpRetMsg_ID, new Action<MsgDef, object>(OnUpdateGest));
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        // Removal builds new Action delegates; under .NET delegate equality these match the ones
        // added on show, because the target and method are the same.
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CGestReplaceRetMsg_ID, new Action<MsgDef, object>(OnReplaceGestHandle));
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpdateHeroSkillMsg_ID, new Action<MsgDef, object>(OnUpdateGest));
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CGestLvUpRetMsg_ID, new Action<MsgDef, object>(OnUpdateGest));
    }

    void OnUpdateGest(MsgDef id, object obj)
    {
        // Skill and level-up replies rebuild gestDic from scratch, placeholders included, instead
        // of patching it.
        UpdateUI();
    }

    public void OnReplaceGestHandle(MsgDef id, object obj)
    {
        GS2CGestReplaceRetMsg msg = obj as GS2CGestReplaceRetMsg;
        // A replace reply redraws the current tag and page and the equip slots without rebuilding
        // gestDic.
        UpdatePage(zhaoshiTag, page);
        UpdateEquipGest();
    }

    public void OnClickLeftBtn()
    {
        // UpdatePage rejects out-of-range pages, so stepping past either end does nothing.
        UpdatePage(zhaoshiTag, page - 1);
    }

    public void OnClickRightBtn()
    {
        UpdatePage(zhaoshiTag, page + 1);
    }

    /// <summary>
    /// Each toggle handler reacts only when its toggle turns on, and it always shows page 0 of that
    /// tag.
    /// </summary>
    public void OnChangeAllToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.All);
        }
    }

    public void OnChangeDaoFaToggle(bool isSelect)
    {
        if(isSelect)
        {
            UpdatePage(ZhaoShiTag.Dao);
        }
    }

    public void OnChangeJianFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Jian);
        }
    }

    public void OnChangeQuanFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Quan);
        }
    }

    public void OnChangeTuiFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Tui);
        }
    }

    public void OnChangeZhangFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Zhang);
        }
    }

    public void OnChangeZhiFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Zhi);
        }
    }

    public void OnChangeGunFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Gun);
        }
    }

    public void OnChangeQiangFaToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.Qiang);
        }
    }

    public void OnChangeAnQiToggle(bool isSelect)
    {
        if (isSelect)
        {
            UpdatePage(ZhaoShiTag.AnQi);
        }
    }

    public void OnClickCellBtn(UIGestCell cell)
    {
        OnClickGestCell(cell.GetData() as GestData);
    }

    public void OnUnloadGest(UnityEngine.EventSystems.BaseEventData eventData)
    {
        // pointerDrag is the object whose drag ended over this area, and DragingData is the
        // technique it carried.
        var cell = (eventData as UnityEngine.EventSystems.PointerEventData).pointerDrag.GetComponent<UIGestCell>();
        if (cell != null && cell.DragingData != null)
        {
            DropHandle(cell.DragingData as GestData, 0);
        }
    }

    void DropHandle(GestData gest, int pos)
    {
        // Any drop on a slot (pos != 0) sends a request. An unload (pos 0) sends one only when the
        // technique is equipped. Example: pos 0 with gest.Pos 3 sends EquipGest(id, 0), while pos
        // 0 with gest.Pos 0 sends nothing.
        if (pos != 0 || (pos == 0 && gest.Pos != 0))
        {
            //请求装备招式
            GameMainManager.instance.GameModel.EquipGest(gest.InstanceID, pos);
        }
    }

    void UpdateUI()
    {
        var gestValues = hero.GestValues;
        // All is created first so that every technique also lands in it; another tag gets a key
        // only if some technique has that type.
        gestDic = new Dictionary<ZhaoShiTag, List<GestData>>();
        gestDic[ZhaoShiTag.All] = new List<GestData>();
        foreach (var gest in gestValues)
        {
            if(!gestDic.ContainsKey(gest.Type))
            {
                gestDic[gest.Type] = new List<GestData>();
            }
            gestDic[gest.Type].Add(gest);
            gestDic[ZhaoShiTag.All].Add(gest);
        }
        Dictionary<int, GestData> tempGestDic = new Dictionary<int, GestData>();
        var propsValues = GameMainManager.instance.userData.ItemPackValues;
        foreach (var props in propsValues)
        {
            var reward = GameMainManager.instance.config.GetRewardByID(props.RewardID);
            if (props.Type == PropsType.MiJi && reward != null && reward.LearnGest > 0)
            {
                // Placeholders are added only for techniques the hero lacks. tempGestDic stops two
                // MiJi items that teach the same technique from adding it twice.
                var gest = hero.GetGestByTypeID(reward.LearnGest);
                if (gest == null && !tempGestDic.ContainsKey(reward.LearnGest))
                {
                    // Instance ID 0 marks the entry as unlearned. That value blocks dragging,
                    // triggers the learn prompt on click and lights the tag's red dot.
                    gest = GestData.Create(0, reward.LearnGest, 1, 0);
                    if (!gestDic.ContainsKey(gest.Type))
                    {
                        gestDic[gest.Type] = new List<GestData>();
                    }
                    tempGestDic.Add(gest.TypeID, gest);
                    gestDic[gest.Type].Add(gest);
                    gestDic[ZhaoShiTag.All].Add(gest);
                }
            }
        }
        // Keeps the current tag but goes back to page 0.
        UpdatePage(zhaoshiTag);
        UpdateEquipGest();
        UpdateRedDots();
    }

    void UpdatePage(ZhaoShiTag type, int page = 0)
    {
        zhaoshiTag = type;
        // A tag with no techniques clears the grid and hides both page buttons.
        if (!gestDic.ContainsKey(type))
        {
            pool.resetAllTarget();
            nextPageBtns[0].SetActive(false);
            nextPageBtns[1].SetActive(false);
            return;
        }
        var gestList = gestDic[type];
        // A page below zero or past the end leaves the display and the stored page untouched.
        // Example: with 30 techniques, page 2 starts at index 28 and is shown, while page 3 would
        // start at 42 and is rejected.
        if (MAX_COUNT_ONE_PAGE * page >= gestList.Count || page < 0)
        {
            return;
        }
        pool.resetAllTarget();
        this.page = page;
        if (gestList != null)
        {
            for (int i = 0; i < MAX_COUNT_ONE_PAGE; i++)
            {
                var index = page * MAX_COUNT_ONE_PAGE + i;
                if (index < gestList.Count)
                {
                    var gest = gestList[index];
                    var cell = pool.getIdleTarget<UIGestCell>();
                    // Only owned techniques can be dragged; placeholders stay clickable so the
                    // learn prompt can open.
                    cell.isDrag = gest.InstanceID > 0;
                    cell.isClick = true;
                    cell.SetData(gest);
                    cell.onClick.RemoveAllListeners();
                    cell.onClick.AddListener((target) => {
                        OnClickGestCell(target.GetData() as GestData);
                    });
                }
            }
        }
        // This is the last page index. Example: 30 techniques give ceil(30/14) - 1 = 2, and
        // exactly 28 give 1.
        var maxPage = Mathf.CeilToInt((float)gestList.Count / (float)MAX_COUNT_ONE_PAGE) - 1;
        nextPageBtns[0].SetActive(page > 0);
        nextPageBtns[1].SetActive(page < maxPage);
    }

    void OnClickGestCell(GestData gest)
    {
        // An owned technique opens the level-up window. A placeholder searches the pack for the
        // first MiJi item that teaches it and, after a yes/no prompt, uses one of that item.
        if (gest.InstanceID > 0)
        {
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIGestLvUpView, gest);
        }
        else
        {
            var propsValues = GameMainManager.instance.userData.ItemPackValues;
            foreach (var props in propsValues)
            {
                var reward = GameMainManager.instance.config.GetRewardByID(props.RewardID);
                if (props.Type == PropsType.MiJi && reward != null && reward.LearnGest > 0 && gest.TypeID == reward.LearnGest)
                {
                    //弹出对话框消耗1个秘籍
                    Alert.Show(string.Format("确认要学习<color=#44e8f7>{0}</color>吗？", gest.Name), Alert.YES | Alert.NO, flag =>
                    {
                        if (flag == Alert.YES)
                        {
                            // The callback captures props, so the item found in the loop is the
                            // one consumed when the player confirms.
                            GameMainManager.instance.GameModel.UseProps(props.InstanceID, 1);
                        }
                    }); 
                    break;
                }
            }
        }
    }

    //更新已装备招式
    void UpdateEquipGest()
    {
        var gestValues = hero.GestValues;
        for (int i = 0; i < equipGestCellList.Length; i++)
        {
            // Each slot first gets the default technique, with id hero.InstanceID + i + 1 and
            // position i + 1, locked against drag and click; equipped techniques then overwrite
            // their slots.
            GestData gest = GestData.Create(hero.InstanceID + i + 1, defaultGestID, 1, 0, i + 1);
            equipGestCellList[i].SetData(gest);
            equipGestCellList[i].isDrag = false;
            equipGestCellList[i].isClick = false;
        }

        foreach (var gest in gestValues)
        {
            if (gest.Pos > 0)
            {
                // Pos is 1-based, so Pos 1 fills slot 0; a Pos above the slot count throws
                // IndexOutOfRangeException.
                var index = gest.Pos - 1;
                equipGestCellList[index].SetData(gest);
                equipGestCellList[index].isDrag = true;
                equipGestCellList[index].isClick = true;
            }
        }
    }

    void UpdateRedDots()
    {
        foreach (var go in redDots)
        {
            go.SetActive(false);
        }
        // A tag's dot turns on if any of its techniques is a placeholder; the dot's index is the
        // tag's enum value minus one.
        foreach (var type in gestDic.Keys)
        {
            var list = gestDic[type];
            foreach (var gest in list)
            {
                if (gest.InstanceID == 0)
                {
                    redDots[(int)type - 1].SetActive(true);
                    break;
                }
            }
        }
    }
}
