using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Game;
using Game.Data;
using DG.Tweening;
using pellanix.events;
using pellanix.ui;
using UnityEngine.Events;
using pellanix;
using System;

/// <summary>
/// 区域追踪界面，显示任务和探索进度
/// </summary>
public class UIZonesTrackViewCtr : UIBaseViewCtr {

    public RectTransform Window;
    public Toggle TogglePlayer;
    public Toggle ToggleExplore;
    public RectTransform OpenBtnTF;
    public BaseScrollView QuestScrollView;
    public BaseScrollView ExploreScrollView;

    bool isVisable = false;

    private Vector2 closePos = new Vector2(260, 50);

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIZonesTrackView,
                    type = UISettings.UIViewType.Fixed,
                    isTrack = false
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        if (data != null && data.Length > 0 && data[0] != null)
        {
            ZonesMapDefine mapId = data[0] as ZonesMapDefine;

            TogglePlayer.gameObject.SetActive(false);//隐藏自己 任务/探索 的toggle开关
            ToggleExplore.gameObject.SetActive(true);
        }
        else
        {
            TogglePlayer.gameObject.SetActive(false);//为调增成不显示玩家个人任务/探索进度
            ToggleExplore.gameObject.SetActive(true);
        }


        isVisable = false;//设置为不可见，关闭界面
        Window.anchoredPosition = (closePos);//界面的 对象设置位置为：关闭状态的位置

        Quaternion quaternionXZ = Quaternion.identity;
        quaternionXZ.eulerAngles = new Vector3(0, 0, 0);
        OpenBtnTF.localRotation = quaternionXZ;
        UpdateUI();

    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        Singleton<EventDispatcher>.instance.AddEventListener("UPDATE_QUEST", OnUpdateQuest);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        Singleton<EventDispatcher>.instance.RemoveEventListener("UPDATE_QUEST", OnUpdateQuest);
    }

    protected override void EnterAnimation(System.Action onComplete)
    {
        onComplete();
    }

    protected override void ExitAnimation(System.Action onComplete)
    {
        onComplete();
    }

    public void OnClickOpenBtn()
    {
        OpenWindow(!isVisable);
    }
    public void OnClickQuestItem(UIZonesTrackQuestItem item)
    {

    }
    public void OnClickExploreItem(UIZonesTrackExploreItem item)
    {
        ZonesExploreData data = item.Data;
        Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesExploreView, new object[] {data});      
    }



    private void OnUpdateQuest() {
        UpdateUI();
    }


    private void OpenWindow(bool isOpen){
        Vector2 pos;
        Vector3 eulerAngle;
        if (isOpen)
        {
            pos = new Vector2(0, 50);

            eulerAngle = new Vector3(0, 0, 180);
            UpdateUI();
        }
        else
        {
            pos = closePos;
            eulerAngle = new Vector3(0, 0, 0);
        }
        isVisable = isOpen;
        Window.DOAnchorPos(pos, 0.5f).SetEase(Ease.OutCubic);     

        OpenBtnTF.DORotate(eulerAngle, 0.5f).SetEase(Ease.OutCubic);       
    }



    private void UpdateUI()
    {
        UpdateQuest();
        UpdateExplore();
    }

    private void UpdateQuest()
    {


        List<QuestData> list = new List<QuestData>();
        ICollection<QuestData> values = Singleton<GameMainManager>.instance.gameInfo.QuestInfo.QuestValues;
        foreach (QuestData q in values)
        {
            if (q.Type != QuestType.Hide && q.State == QuestState.Accepted)
            {
                list.Add(q);
            }
        }
        QuestScrollView.SetData(list);
    }



    private void UpdateExplore() {

        List<ZonesExploreData> list = new List<ZonesExploreData>();
        ICollection<ZonesExploreData> values = Singleton<GameMainManager>.instance.gameInfo.QuestInfo.ExploreValues;
        foreach (ZonesExploreData s in values)
        {
            if ((int)s.State >= (int)ExploreState.Visable)
            {
                list.Add(s);
            }
        }
        ExploreScrollView.SetData(list);
    }
}
