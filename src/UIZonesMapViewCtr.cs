using UnityEngine;
using UnityEngine.UI;
using pellanix.ui;
using cfg;
using pellanix.assets;
using UnityEngine.U2D;
using Game.Data;
using System.Collections.Generic;

public class UIZonesMapViewCtr : pellanix.ui.UIBaseViewCtr {
    public Image MapBG;
    public GameObjectPool Pool;
    public UIZonesMapExplorePanel explorePanel;


    private ZonesMapDefine data;
    public override UIViewData viewData {
        get {
            if (_viewData == null) {
                _viewData = new UIViewData {
                    id = UISettings.UIViewID.UIZonesMapView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }

            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data) {
        this.data = data[0] as ZonesMapDefine;

        MapBG.color = new Color(1, 1, 1, 0);
        var path = FilePathTools.GetSpriteAtlasPath(this.data.BGName);
        MonoSingleton<AssetsManager>.instance.LoadAssetAsync<SpriteAtlas>(path, loadSa);

        void loadSa(SpriteAtlas sa)
        {
            if (sa != null)
            {
                var path2Texture = sa.GetSprite(this.data.BGName);
                MapBG.sprite = path2Texture;
                MapBG.SetNativeSize();
                MapBG.color = new Color(1, 1, 1, 1);
            }
        }


        UpdateIcons();

        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesTrackView, this.data);
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIMainView);
    }

    protected override void StartHideWindow()
    {
        base.StartHideWindow();
        GameMainManager.instance.uiManager.CloseWindow(UISettings.UIViewID.UIZonesTrackView);
        GameMainManager.instance.uiManager.CloseWindow(UISettings.UIViewID.UIMainView);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqGatherResourceRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CGatherResourceMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CLookResourceBossRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcceptQuestMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDisposeQuestRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireExploreProgRewardRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireExploreRewardRetMsg_ID, OnNetHandle);
    }
    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqGatherResourceRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CGatherResourceMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CLookResourceBossRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcceptQuestMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDisposeQuestRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireExploreProgRewardRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireExploreRewardRetMsg_ID, OnNetHandle);

    }

    public void OnClickReturnMainBtn() {
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesWorldView);
    }

    public void OnClickIconBtn(UIZonesSceneItem item)
    {
        object d = item.Data;
        if(d is ZonesSceneDefine)
        {
            var sceneItem = d as ZonesSceneDefine;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesSceneView, sceneItem);
        }
        else if(d is InstanceZonesDefine)
        {
            var sceneItem = d as InstanceZonesDefine;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIInstanceZonesView, sceneItem);
        }
        else if(d is ResourcePointDefine)
        {
            var sceneItem = d as ResourcePointDefine;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIResourcePointView, sceneItem);
        }
        else if(d is ZonesMovePointDefine)
        {
            var sceneItem = d as ZonesMovePointDefine;
            ZonesMapDefine map = GameMainManager.instance.config.GetZonesMapByID(sceneItem.MoveMapID);
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesMapView, map);
        }

    }


    public void OnClickToWorldMap() {
        this.OnClickClose();
    }

    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateIcons();
    }

    private void UpdateIcons()
    {
        ZonesExploreData data = GameMainManager.instance.gameInfo.QuestInfo.GetExploreData(this.data.ID);
        if (data == null)
        {
            data = GameMainManager.instance.gameInfo.QuestInfo.GetExploreData(this.data.Parent);
        }
        if (data != null && data.State >= ExploreState.Visable)
        {
            explorePanel.gameObject.SetActive(true);
            explorePanel.SetData(data);
        }
        else
        {
            explorePanel.gameObject.SetActive(false);
        }


        Pool.resetAllTarget();

        var iconLst = new List<IMapIcon>();
        List<ZonesSceneDefine> zoneDefList = GameMainManager.instance.config.ZonesScene;
        zoneDefList.ForEach(item => {
            iconLst.Add(item);
        });

        List<InstanceZonesDefine> instanceDefList = GameMainManager.instance.config.InstanceZones;
        instanceDefList.ForEach(item => {
            iconLst.Add(item);
        });
        List<ResourcePointDefine> resourcePointDefList = GameMainManager.instance.config.ResourcePoint;
        resourcePointDefList.ForEach(item => {
            iconLst.Add(item);
        });

        List<ZonesMovePointDefine> ZonesMovePointList = GameMainManager.instance.config.ZonesMovePoint;
        ZonesMovePointList.ForEach(item => {
            iconLst.Add(item);
        });

        foreach (var ds in iconLst)
        {
            if(ds.GetMapID() == this.data.ID)
            {
                var visable = ds.GetVisibleCond();
                if(visable == null || visable.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo, GameMainManager.instance.config))
                {
                    UIZonesSceneItem item = Pool.getIdleTarget<UIZonesSceneItem>();
                    item.SetData(ds);
                    (item.transform as RectTransform).anchoredPosition = ds.GetPos();
                }
            }

        }
    }
}
