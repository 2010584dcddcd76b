/*
 * One row of the left pet list. It shows the icon, name and level, greys out and blocks dragging
 * for an unowned pet, shows a state icon (sprite 1 when equipped, sprite 0 when unowned but its
 * exercise item is in the bag, hidden otherwise), and passes its pet to onClickHandle when
 * clicked.
 */
using UnityEngine;
using Game.Data;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class UIPetViewItem : MonoBehaviour, IPointerClickHandler
{
    public ItemCell cell;
    public Text nameLabel;
    public Text lvLabel;
    public Image stateImg;
    public Sprite[] stateSprites;
    [HideInInspector]
    public Toggle toggle;
    public Action<PetData> onClickHandle;

    private PetData data;

    void Awake()
    {
        // The row's own Toggle, used by the controller to mark the selected row.
        this.toggle = this.GetComponent<Toggle>();
    }

    public PetData GetData()
    {
        return this.data;
    }

    public void SetData(PetData data)
    {
        // The GameObject is renamed by type ID, e.g. "Pet_12" for type 12.
        this.name = "Pet_" + data.TypeID;
        this.data = data;
        this.cell.SetData(data);
        this.nameLabel.text = data.Name;
        this.lvLabel.text = "等级：" + data.Lv;
        // Unowned rows (InstanceID zero or below) are greyed and cannot be dragged into a slot.
        this.cell.SetGray(data.InstanceID <= 0);
        this.cell.isDrag = data.InstanceID > 0;
        this.stateImg.gameObject.SetActive(false);
        if (data.Pos > 0)
        {
            this.stateImg.gameObject.SetActive(true);
            this.stateImg.sprite = this.stateSprites[1];
        }
        else if (data.InstanceID <= 0)
        {
            var itemData = GameMainManager.instance.userData.GetItemByTypeID(data.ExerciseItemID);
            if (itemData != null && itemData.Count > 0)
            {
                this.stateImg.gameObject.SetActive(true);
                this.stateImg.sprite = this.stateSprites[0];
            }
        }
    }

    #region UGUI event callback

    public void OnPointerClick(PointerEventData eventData)
    {
        if (this.onClickHandle != null)
        {
            this.onClickHandle(this.data);
        }
    }

    #endregion
}
