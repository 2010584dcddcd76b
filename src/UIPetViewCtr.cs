/*
 * Controls the pet configuration window: a sorted left list of every exercise definition, the
 * equipped slots, and three tab panels (base, level up, layer up) that all show the selected pet
 * held in curtPet. Player actions such as dropping into a slot, level up, layer up, adding qi hai
 * or learning are only sent as requests to GameModel. The screen changes when the matching server
 * message arrives in OnNetRetHandle, which refreshes only the parts that message affects. These
 * handlers are registered when the window finishes showing and removed when it finishes hiding.
 * firstTag makes the first list entry the selection each time the window opens.
 */
using UnityEngine;
using System.Collections.Generic;
using pellanix.ui;
using Game.Data;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 宠物配置ui界面
/// </summary>
public class UIPetViewCtr : UIBaseViewCtr
{
    /// <summary>
    /// Supplies the UIPetViewItem rows of the left list; every rebuild recycles all of them first.
    /// </summary>
    public GameObjectPool pool;
    public ScrollRect leftScroll;
    /// <summary>
    /// Equipped slots in position order; slot i holds the pet at position i+1, and each slot's
    /// CellTag must parse as that position number.
    /// </summary>
    public List<ItemCell> equipedCells;
    public UIPetViewBasePanel basePanel;
    public UIPetViewLvUpPanel lvUpPanel;
    public UIPetViewLayerUpPanel layerUpPanel;
    public Toggle defaultToggle;

    private HeroData hero;
    /// <summary>
    /// Currently selected pet, shared by all three panels; it may be a placeholder for an unowned
    /// exercise.
    /// </summary>
    private PetData curtPet;

    /// <summary>
    /// Built once on first access and reused afterwards.
    /// </summary>
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UIPetView;
                _viewData.type = UISettings.UIViewType.Fixed;
                _viewData.showMode = UISettings.UIViewShowMode.HideOtherWindow;
            }
            return _viewData;
        }
    }

    /// <summary>
    /// A slot accepts only owned pets (InstanceID above zero). A drop sends the dropped pet and the
    /// slot's position to DropHandle.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < this.equipedCells.Count; i++)
        {
            var cell = this.equipedCells[i];
            cell.isDropReceive = (item) =>
            {
                return (item as PetData).InstanceID > 0;
            };
            cell.onDrop.AddListener((target) =>
            {
                this.DropHandle(target.GetData() as PetData, int.Parse(target.CellTag));
            });
        }
    }

    protected override void StartShowWindow(params object[] data)
    {
        this.hero = GameMainManager.instance.userData.defaultHero;
        // Makes the first entry of the rebuilt list become the selection, so every opening starts
        // on the top item.
        this.firstTag = true;
        // A normalized position of 1 scrolls the list to its top.
        this.leftScroll.verticalNormalizedPosition = 1;
        this.defaultToggle.isOn = true;
        this.basePanel.gameObject.SetActive(true);
        this.lvUpPanel.gameObject.SetActive(false);
        this.layerUpPanel.gameObject.SetActive(false);
        this.UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        // These five registrations must stay paired with the removals in EndHideWindow, or a
        // hidden window would keep reacting to server messages.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CExerciseReplaceRetMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpdateExerciseQiHaiMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CExerciseUpLevRetMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CExerciseUpLayerRetMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpdateHeroSkillMsg_ID, this.OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CExerciseReplaceRetMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpdateExerciseQiHaiMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CExerciseUpLevRetMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CExerciseUpLayerRetMsg_ID, this.OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpdateHeroSkillMsg_ID, this.OnNetRetHandle);
    }

    /// <summary>
    /// Each tab toggle shows or hides its own panel, so only the selected tab's panel is active.
    /// </summary>
    public void OnBaseInfoToggleChangeValue(bool isSelected)
    {

        this.basePanel.gameObject.SetActive(isSelected);
    }

    public void OnLvUpToggleChangeValue(bool isSelected)
    {
        this.lvUpPanel.gameObject.SetActive(isSelected);
    }

    public void OnLayerUpToggleChangeValue(bool isSelected)
    {
        this.layerUpPanel.gameObject.SetActive(isSelected);
    }

    /// <summary>
    /// Selecting an item refreshes all three panels, whichever of them is visible.
    /// </summary>
    public void OnClickItem(PetData data)
    {
        this.curtPet = data;
        this.basePanel.SetData(this.curtPet);
        this.lvUpPanel.SetData(this.curtPet);
        this.layerUpPanel.SetData(this.curtPet);
    }

    public void OnUpLoadPetHandle(BaseEventData eventData)
    {
        // Reads the pet being dragged from the cell that started the drag and passes it with
        // position 0.
        var dragCell = (eventData as PointerEventData).pointerDrag.GetComponent<ItemCell>();
        if (dragCell != null && dragCell.DragingData != null)
        {
            this.DropHandle(dragCell.DragingData as PetData);
        }
    }

    /// <summary>
    /// This and the following button handlers only send a request for the selected pet; the panels
    /// update when the server reply reaches OnNetRetHandle.
    /// </summary>
    public void OnClickLvUpBtn()
    {
        if (this.curtPet != null)
        {
            GameMainManager.instance.GameModel.PetLvUp(this.curtPet.InstanceID);
        }
    }

    public void OnClickLayerUpBtn()
    {
        if (this.curtPet != null)
        {
            GameMainManager.instance.GameModel.PetLayerUp(this.curtPet.InstanceID);
        }
    }

    public void OnClickAddQiHai()
    {
        if (this.curtPet != null)
        {
            GameMainManager.instance.GameModel.AddPetQiHai(this.curtPet.InstanceID);
        }
    }

    public void OnClickLearnBtn()
    {
        if (this.curtPet != null)
        {
            // Learning consumes one of the pet's exercise items from the bag; the button is
            // ignored when the bag holds none.
            var exItem = GameMainManager.instance.userData.GetItemByTypeID(this.curtPet.ExerciseItemID);
            if (exItem != null && exItem.Count > 0)
            {
                GameMainManager.instance.GameModel.UseProps(exItem.InstanceID, 1);
            }
        }
    }

    #region private functions

    /// <summary>
    /// 接受网络消息回馈
    /// </summary>
    /// <param name="id"></param>
    /// <param name="obj"></param>
    private void OnNetRetHandle(MsgDef id, object obj)
    {
        // Each reply refreshes only what it changes. A level-up reply leaves the base panel as it
        // is, and a qi hai update touches the base panel alone.
        switch (id)
        {
            case MsgDef.GS2CExerciseReplaceRetMsg_ID:
                this.UpdateLeftList();
                this.UpdateEquipedPet();
                this.basePanel.SetData(this.curtPet);
                break;
            case MsgDef.GS2CUpdateExerciseQiHaiMsg_ID:
                this.basePanel.SetData(this.curtPet);
                break;
            case MsgDef.GS2CExerciseUpLevRetMsg_ID:
                this.UpdateLeftList();
                this.lvUpPanel.SetData(this.curtPet);
                this.layerUpPanel.SetData(this.curtPet);
                break;
            case MsgDef.GS2CExerciseUpLayerRetMsg_ID:
                this.layerUpPanel.SetData(this.curtPet);
                this.basePanel.SetData(this.curtPet);
                break;
            case MsgDef.GS2CUpdateHeroSkillMsg_ID:
                // The selection is fetched again from the hero by type, because the list matches
                // its selection by object reference, and the hero's own object must be the one
                // held after the change.
                this.curtPet = GameMainManager.instance.userData.defaultHero.GetPetByTypeID(this.curtPet.TypeID);
                this.UpdateLeftList();
                this.basePanel.SetData(this.curtPet);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 拖拽放下处理
    /// </summary>
    /// <param name="pet"></param>
    /// <param name="pos"></param>
    private void DropHandle(PetData pet, int pos = 0)
    {
        // The request is sent when dropping onto a slot (pos 1 or more), or with pos 0 only for a
        // pet that currently has a position. Pos 0 with an unequipped pet does nothing.
        if (pos != 0 || (pos == 0 && pet.Pos != 0))
        {
            GameMainManager.instance.GameModel.ReplacePet(pet.InstanceID, pos);
        }
    }

    private void UpdateUI()
    {
        // The list is built first because, with firstTag set, it picks curtPet; the slots and
        // panels then read that selection.
        this.UpdateLeftList();
        this.UpdateEquipedPet();
        this.basePanel.SetData(this.curtPet);
        this.lvUpPanel.SetData(this.curtPet);
        this.layerUpPanel.SetData(this.curtPet);
    }

    private void UpdateEquipedPet()
    {
        for (int i = 0; i < this.equipedCells.Count; i++)
        {
            var cell = this.equipedCells[i];
            // Positions are 1-based, so the first slot asks for position 1.
            var data = GameMainManager.instance.userData.defaultHero.GetPetByPos(i + 1);
            cell.SetData(data);
        }
    }

    private void UpdateLeftList()
    {
        var hero = GameMainManager.instance.userData.defaultHero;
        var all = new List<PetData>();
        // add default
        var petDefs = GameMainManager.instance.config.Exercise;
        // Every configured exercise gets one entry: the hero's own pet if owned, otherwise a
        // placeholder created here.
        foreach (var def in petDefs)
        {
            var petData = hero.GetPetByTypeID(def.ID);
            if (petData == null)
            {
                petData = PetData.Create(-1, def.ID, 1, 1);
                // mark
                petData.SortValue = 4;
                if (petData.LayerUpCostMiJi != null)
                {
                    var costMJItem = GameMainManager.instance.userData.GetItemByTypeID(petData.LayerUpCostMiJi.TypeID);
                    if (costMJItem != null && costMJItem.Count > 0)
                    {
                        petData.SortValue = 3;
                    }
                }
                else
                {
                    // A placeholder without a layer-up book item is left out of the list.
                    petData = null;
                }
            }
            else if (petData.Pos > 0)
            {
                petData.SortValue = 1;
            }
            else
            {
                petData.SortValue = 2;
            }
            if (petData != null)
            {
                all.Add(petData);
            }
        }
        // Ascending by group, then by level. Example: equipped Lv5, owned Lv8, owned Lv3 and an
        // unowned entry whose book is held sort as Lv5, Lv3, Lv8, then the unowned one.
        all.Sort((l, r) =>
        {
            return l.SortValue > r.SortValue ? 1 : (l.SortValue < r.SortValue ? -1 : (l.Lv > r.Lv ? 1 : (l.Lv < r.Lv ? -1 : 0)));
        });
        this.UpdateLeftList(all);
    }
    /// <summary>
    /// Set when the window opens and cleared once the first row has been selected.
    /// </summary>
    private bool firstTag = true;

    private void UpdateLeftList(List<PetData> list)
    {
        // All pooled rows are returned to idle before the rows are filled again.
        this.pool.resetAllTarget();
        foreach (var item in list)
        {
            var cell = this.pool.getIdleTarget<UIPetViewItem>();
            cell.SetData(item);
            cell.onClickHandle = this.OnClickItem;
            // A row is selected when it is the same object as curtPet, or when it is the first row
            // after opening. Selecting calls OnClickItem, which refreshes every panel.
            if ((this.curtPet != null && this.curtPet == item) || this.firstTag)
            {
                cell.toggle.isOn = true;
                this.OnClickItem(item);
                this.firstTag = false;
            }
            else
            {
                cell.toggle.isOn = false;
            }

        }

    }
    #endregion
}
