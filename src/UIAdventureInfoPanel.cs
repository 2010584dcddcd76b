/*
 * Animated detail panel for an explore zone. SetData lists the zone's props in item cells with
 * tips turned on. It enables the button when the QiYu adventure is in the Free state or is already
 * exploring this zone. Show activates the panel, grows it to 860x150 and fades it in. Hide fades
 * it out and shrinks it to 100x0, then deactivates it.
 */
using UnityEngine;
using DG.Tweening;

public class UIAdventureInfoPanel : MonoBehaviour 
{
    public GameObjectPool pool;
    public GameObject root;
    public UnityEngine.UI.Button btn;
    cfg.ExploreZoneDefine data;
    RectTransform rtf;
    CanvasGroup canvasGroup;
    void Awake()
    {
        rtf = transform as RectTransform;
        // Starts collapsed and transparent, so Show always animates open from a small size.
        rtf.sizeDelta = new Vector2(100,0);
        canvasGroup = root.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
    }
    void Start()
    {
        rtf.sizeDelta = Vector2.zero;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        rtf.DOSizeDelta(new Vector2(860,150), 0.5f).SetEase(Ease.OutCubic);
        canvasGroup.DOFade(1, 0.5f);

        
    }

    public void Hide()
    {
        canvasGroup.DOFade(0, 0.3f);
      
        // Deactivation waits for the 0.5 s shrink to finish, after the 0.3 s fade has already
        // completed.
        rtf.DOSizeDelta (new Vector2(100,0), 0.5f).SetEase(Ease.OutCubic).OnComplete (()=>{
            gameObject.SetActive(false);
        });

    }

    public void SetData(cfg.ExploreZoneDefine data)
    {
        this.data = data;
        // Cells from a previous zone go back to the pool before the new props are listed.
        pool.resetAllTarget();
        System.Collections.Generic.List<Game.Data.PropsData> list = data.GetProps ();
        foreach (var item in list)
        {
            ItemCell cell = pool.getIdleTarget<ItemCell> ();
            cell.SetData (item);
            cell.showTips = true;
        }
        Game.Data.HomeLandData.Adventure adventer = pellanix.Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as Game.Data.HomeLandData.Adventure;
        // Free means no adventure is running; matching ExploreID keeps the button usable for the
        // zone already being explored.
        btn.interactable = adventer.CountDown.ItemState == Game.Data.CountDownItem.State.Free || (adventer.ExploreID == data.ID);
    }

    public cfg.ExploreZoneDefine GetData()
    {
        return data;
    }
   



}
