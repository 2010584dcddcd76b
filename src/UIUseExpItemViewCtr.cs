/*
 * A pop-up that shows the default hero's level and experience bar together with four experience
 * items and their owned counts. A use button spends one of the chosen item through the game model.
 * The use-item reply message is listened for only between the end of show and the end of hide, and
 * each reply redraws the whole window.
 */
using cfg;
using Game.Data;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

public class UIUseExpItemViewCtr : pellanix.ui.UIBaseViewCtr
{
    public Text lvLabel;
    public Slider expSlider;
    public Text expLabel;

    public ItemCell[] cells;
    public Text[] itemNames;

    /// <summary>
    /// The four type IDs line up by index with cells, itemNames and the index passed to
    /// OnClickUseBtn.
    /// </summary>
    private int[] items = new int[] { 130001, 130002, 130003, 130004 };

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                var viewData = new UIViewData();
                viewData.id = UISettings.UIViewID.UIUseExpItemWindow;
                viewData.type = UISettings.UIViewType.PopUp;
                viewData.colliderMode = UISettings.UIWindowColliderMode.TouchClose;
                viewData.colliderType = UISettings.UIWindowColliderType.SemiTransparent;

                _viewData = viewData;
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        // The handler is registered here and removed in EndHideWindow, so replies arriving while
        // hidden are ignored.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUseItemRetMsg_ID, OnNetMsgHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUseItemRetMsg_ID, OnNetMsgHandle);
    }

    public void UpdateUI()
    {
        var hero = GameMainManager.instance.userData.defaultHero;
        lvLabel.text = "等级" + hero.Lev.ToString();
        SetExpSlider(hero.Lev, hero.Exp);

        for(int i =0;i < items.Length;i++)
        {
            // A fresh display item starts with count 0 and takes the owned count only if the
            // player has one, so unowned items still show.
            Game.Data.PropsData data = new Game.Data.PropsData(items[i], 0);
            Game.Data.PropsData hasItem = GameMainManager.instance.userData.GetItemByTypeID(items[i]);
            if (hasItem != null)
            {
                data.Count = hasItem.Count;
            }
            cells[i].SetData(data);
            itemNames[i].text = data.Name;
        }
    }

    public void OnClickUseBtn(int index)
    {
        int typeID = items[index];
        Game.Data.PropsData data = GameMainManager.instance.userData.GetItemByTypeID(typeID);
        // Nothing is sent unless at least one is owned; one unit is used per click.
        if (data != null && data.Count >= 1)
        {
            GameMainManager.instance.GameModel.UseProps(data.InstanceID, 1);
        }
        else
        {
            Tips.Show("物品不足");
        }
    }

    #region 经验条
    private void SetExpSlider(int lv, int exp)
    {

        // The bar's maximum comes from the next level's config; e.g. exp 50 with next-level Exp
        // 200 gives value 0.25 and the text "50/200".
        var define = GameMainManager.instance.config.GetHeroLevByID(lv + 1);
        if (define != null)
        {
            float maxExp = define.Exp;
            expSlider.value = exp / maxExp;
            expLabel.text = string.Format("{0}/{1}", exp, maxExp);
        }
        else
        {
            // With no next level in config, the bar is empty and the text is blank.
            expSlider.value = 0;
            expLabel.text = string.Empty;
        }
    }
    #endregion

    private void OnNetMsgHandle(MsgDef md, object obj)
    {
        switch (md)
        {
            // Only the use-item reply is handled; it refreshes the level, the bar and the item
            // counts.
            case MsgDef.GS2CUseItemRetMsg_ID:
                UpdateUI();
                break;
        }
    }
}
