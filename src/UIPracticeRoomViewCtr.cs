/*
 * Drives the practice-room window: one card per furniture slot up to the room's maximum, three
 * resource icons, and buttons to harvest, swap furniture and upgrade the room. The room data is
 * fetched when the window starts showing, along with three reply handlers that all rerun UpdateUI.
 * Those handlers are removed when the window finishes hiding. Slot index i always stands for
 * FurnitureType i + 1, both when naming a locked slot's unlock level and when opening the picker
 * for an empty slot.
 */
using Game.Data;
using Google.Protobuf.Protocol;
using pellanix;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 只需要管界面上的数据
/// </summary>
public class UIPracticeRoomViewCtr : UIBaseViewCtr
{
    public Text titleText;
    public GameObjectPool pool;
    public UIPracticeRoomResourcesIcon[] resourcesIcons;

    private Game.Data.HomeLandData.PracticeRoom building;

    public override UIViewData viewData
    {
        get
        {
            if (null == _viewData)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIPracticeRoomView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CTrainingRoomInfoMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDelFurnitureMsg_ID, OnNetHandle);
        // The TrainingRoom building is cast to PracticeRoom, whose slot and profit data the rest
        // of the view reads.
        building = GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.TrainingRoom) as HomeLandData.PracticeRoom;
        UpdateUI();
    }


    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CTrainingRoomInfoMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDelFurnitureMsg_ID, OnNetHandle);
    }

    private void OnNetHandle(MsgDef md,object msg)
    {
        UpdateUI();
    }

    public void OnClickReceive(UIPracticeRoomResourcesIcon item)
    {
        var data = item.GetData();
        // The request takes no argument, so the clicked icon's data is not sent.
        GameMainManager.instance.GameModel.HarvestPracticeRoomResources();
    }

    public void OnClickFurniture(UIPracticeRoomItem item)
    {
        var data = item.GetData();
        // A filled slot asks for confirmation before removing the furniture, and only a callback
        // value of 1 sends the move request.
        if (data.TypeID > 0)
        {
            var furniture = GameMainManager.instance.userData.GetFurnitureByID(data.InstanceID);
            Alert.Show(string.Format("你确定要卸下{0}吗？", furniture.Name), 3u,
            (flag)=> {
                if (flag == 1u)
                {
                    GameMainManager.instance.GameModel.MovePracticeRoomFurniture(furniture.InstanceID);
                }
            });
        }
        else
        {
            var index = building.GetIndex(data);
            // An empty slot opens the picker for the type that matches its index; slot 0 opens
            // FurnitureType 1.
            var type = (FurnitureType)(index + 1);
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIPracticeFurnitureView, type);
        }
    }

    public void OnClickLvUpBtn()
    {
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIHomeLvUpView, HomeBuildingType.TrainingRoom);
    }

    private void UpdateUI()
    {
        titleText.text = string.Format("{0} Lv.{1}", GameDef.HomeBuildingToString(building.Type), building.Lev);
        // The building recomputes its data before the slots and profits are read below.
        building.UpdateData();
        pool.resetAllTarget();
        var def = GameMainManager.instance.config.GetTrainingRoomByID(building.Lev, null);
        for (int i = 0; i < building.MaxPlace; i++)
        {
            var item = building.GetCountDownItem(i);
            var view = pool.getIdleTarget<UIPracticeRoomItem>();
            // SetData clears the card, so Lock must come after it to keep the locked look.
            view.SetData(item);
            if (item.IsLock)
            {
                view.Lock(string.Format("{0}级解锁", GetUnLockLv((FurnitureType)(i + 1))));
            }
        }

        // The three icons are fixed to Exp, XiuWei and LingWu in this order, so the array needs at
        // least three entries.
        resourcesIcons[0].SetData(building.GetProfitData(FurnitureAdditionType.Exp));
        resourcesIcons[1].SetData(building.GetProfitData(FurnitureAdditionType.XiuWei));
        resourcesIcons[2].SetData(building.GetProfitData(FurnitureAdditionType.LingWu));
    }

    private int GetUnLockLv(FurnitureType type)
    {
        // Returns the level of the first config row, in list order, whose unlock list holds the
        // type, or 0 if no row does.
        var list = GameMainManager.instance.config.TrainingRoom;
        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            var arr = item.GetUnLockFurniture();
            foreach (var furniture in arr)
            {
                if (furniture == type)
                {
                    return item.Lev;
                }
            }
        }
        return 0;
    }
}
