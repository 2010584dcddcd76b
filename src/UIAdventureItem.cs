/*
 * One selectable explore-zone entry showing the zone's name and map icon. If the zone has an
 * unlock condition that fails, the toggle is disabled and the name is replaced by the condition
 * text. Turning the toggle on takes an info panel from a pool, fills it with this zone and shows
 * it; turning it off hides that panel. While the QiYu adventure countdown is in a state numbered
 * above 2, Update writes the time left from the game timestamp. The countdown holder is only shown
 * for the zone being explored.
 */
using UnityEngine;
using System;
using static Game.Data.HomeLandData;
using Game.Data;

public class UIAdventureItem : MonoBehaviour 
{
    public SpriteAtlasImage img;
    public UnityEngine.UI.Text text;
    public UnityEngine.UI.Toggle toggle;
    public GameObjectPool infoPanelPool;
    public UnityEngine.UI.Text countDownText;
    cfg.ExploreZoneDefine data;
    UIAdventureInfoPanel infoPanel;

    void Awake()
    {
        toggle.onValueChanged.AddListener (OnValueChange);
    }

    Game.Data.CountDownItem countDown;
    void Update()
    {
        // Only states with a numeric value above 2 show a timer; the time is recomputed from
        // timestamps every frame rather than counted locally.
        if (countDown != null && ((int)countDown.ItemState > 2))
        {
            // Clamped to zero. Example: end 1000 and game timestamp 940 give 60; at 1000 or later
            // the completed text is shown instead.
            int remaining = Mathf.Max (0,(int)(countDown.EndTimeStemp - pellanix.Singleton<GameMainManager>.instance.gameInfo.Timestamp));
            if (remaining > 0)
            {
                TimeSpan span = new TimeSpan (0, 0, Mathf.FloorToInt (remaining));
                countDownText.text = GameUtils.ToTimeNumStr (span);
            }else
                countDownText.text = "已完成";
           
        }

    }

    public void SetData(cfg.ExploreZoneDefine data)
    {
        this.data = data;
        text.text = data.Name;
        img.isSetNativeSize = true;
        img.SetSpriteName(data.Icon ,"Icon_MapIcons");
        // A ConditionID of 0 or less means the zone has no unlock condition, and the toggle keeps
        // its current interactable setting.
        if (data.ConditionID > 0)
        {
            string des = string.Empty;
            cfg.ConditionDefine conditionData = pellanix.Singleton<GameMainManager>.instance.config.GetConditionByID(data.ConditionID, null);
            bool pass = conditionData.GetIsPass(pellanix.Singleton<GameMainManager>.instance.userData,
              pellanix.Singleton<GameMainManager>.instance.gameInfo,
              pellanix.Singleton<GameMainManager>.instance.config, out des);
            // A failed condition disables selection and shows the description from GetIsPass in
            // place of the name.
            toggle.interactable = pass;
            if (!pass)
                text.text = des;
        }
    
        Game.Data.HomeLandData.Adventure adventer = pellanix.Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as Game.Data.HomeLandData.Adventure;
        countDown = adventer.CountDown ;
        // Hidden by default so a reused entry does not keep a holder shown for another zone.
        countDownText.transform.parent.gameObject.SetActive(false);
        if (adventer.ExploreID == data.ID && (int)adventer.CountDown.ItemState > 2)
        {
            countDownText.transform.parent.gameObject.SetActive(true);
        }
    }

    public cfg.ExploreZoneDefine GetData()
    {
        return data;
    }

    void OnValueChange(bool isOn)
    {
        if (isOn)
        {
            infoPanel = infoPanelPool.getIdleTarget<UIAdventureInfoPanel>();
            // The panel is parented to this entry's grandparent rather than to the entry itself.
            infoPanel.transform.parent = transform.parent.parent;
            infoPanel.SetData (data);

            infoPanel.Show();

        }
        else if (infoPanel != null)
        {
            infoPanel.Hide();
            infoPanel = null;
        }
    }
    
    
}
