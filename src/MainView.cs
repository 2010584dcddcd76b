/*
 * Fixed main-screen HUD that shows the default hero's head and level and the player's name,
 * refreshed on show and on each "UPDATE_LV" event. Showing it also opens the item tips view. The
 * level listener added in StartShowWindow is removed in EndHideWindow.
 */
using DG.Tweening;
using Game.Data;
using pellanix;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

public class MainView : UIBaseViewCtr
{
    public SpriteAtlasImage headImg;
    public Text lvText;
    public Text nameText;
    public Text vipText;

    public RectTransform[] topItems;
    public RectTransform[] leftBtns;
    public RectTransform[] rightBtns;
    public RectTransform[] bottomBtns;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIMainView,
                    type = UISettings.UIViewType.Fixed,
                    isTrack = false
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(params object[] data)
    {
        UpdateUI();
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIItemTipsView);

        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener("UPDATE_LV", OnUpdateLv);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener("UPDATE_LV", OnUpdateLv);
    }

    private void OnUpdateLv()
    {
        UpdateUI();
    }

    protected override void EnterAnimation(System.Action onComplete)
    {
        canvasGroup.alpha = 0f;
        // Builds one DOTween sequence: a 0.5s fade-in, plus each button sliding for 0.5s into its
        // current place from a 200-unit offset (From with SetRelative). Side buttons start 0.1s
        // apart and bottom buttons 0.05s apart; for example, the third left button (i = 2) starts
        // at 0.3s and ends at 0.8s. All top items start together at 0.1s.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(canvasGroup.DOFade(1, 0.5f));
        for (int i = 0; i < leftBtns.Length; i++)
        {
            RectTransform rect = leftBtns[i];
            sequence.Insert(0.1f + i * 0.1f, rect.DOAnchorPosX(-200, 0.5f).From().SetRelative().SetEase(Ease.OutBack));
        }

        for (int i = 0; i < rightBtns.Length; i++)
        {
            RectTransform rect = rightBtns[i];
            sequence.Insert(0.1f + i * 0.1f, rect.DOAnchorPosX(200, 0.5f).From().SetRelative().SetEase(Ease.OutBack));
        }

        for (int i = 0; i < bottomBtns.Length; i++)
        {
            RectTransform rect = bottomBtns[i];
            sequence.Insert(0.1f + i * 0.05f, rect.DOAnchorPosY(-200, 0.5f).From().SetRelative().SetEase(Ease.OutBack));
        }

        for(int i = 0; i < topItems.Length; i++)
        {
            RectTransform rect = topItems[i];
            sequence.Insert(0.1f, rect.DOAnchorPosY(200, 0.5f).From().SetRelative().SetEase(Ease.OutQuint));
        }

        // The caller's callback runs only after the last inserted tween finishes; with empty
        // arrays it waits for the fade alone.
        sequence.OnComplete(delegate () 
        {
            onComplete();
        });
    }

    private void UpdateUI()
    {
        UserData userData = GameMainManager.instance.userData;
        HeroData heroData = userData.defaultHero;
        // An empty Head keeps whatever sprite the image already shows.
        if (!string.IsNullOrEmpty(heroData.Head))
        {
            headImg.SetSpriteName(heroData.Head, "Icon_Heads");
        }

        lvText.text = string.Format("等级：{0}", heroData.Lev);
        nameText.text = string.Format("{0}", userData.Name);
    }
}
