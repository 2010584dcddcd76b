/*
 * One upgrade row for an adventure upgrade category. It shows the category label with the current
 * level, the current and next level strings and descriptions, and the next level's diamond cost.
 * The config has no entry for the next level at max level, so the row shows "Max", leaves the
 * next-level texts empty and hides the upgrade button. AdventureLvUpTypeToString maps each of the
 * three categories to its display label.
 */
using UnityEngine;
using static Game.Data.HomeLandData;
using Game.Data;
public class UIAdventureLvUpItem : MonoBehaviour 
{
    public UnityEngine.UI.Text nameText;
    public LvUpTipsItem lvTips;
    public LvUpTipsItem effectTips;
    public UnityEngine.UI.Text costText;
    public GameObject lvUpBtnGO;


    AdventureLvUpType adventureType;
    public void SetData(AdventureLvUpType type,int curLv)
    {
        this.adventureType = type;
        cfg.ExploreZoneLevDefine curDef = pellanix.Singleton<GameMainManager>.instance.config.GetExploreZonesLevByCategory(type, curLv);
        // A null result here marks the current level as the maximum.
        cfg.ExploreZoneLevDefine nextDef = pellanix.Singleton<GameMainManager>.instance.config.GetExploreZonesLevByCategory(type,  curLv+1 );

        nameText.text = string.Format ("{0} Lv.{1}",AdventureLvUpTypeToString (type),curLv);
        // Example: curLv 3 with a next level gives "Lv 3" and "Lv 4"; at max it gives "Lv Max" and
        // an empty string.
        string lvStr = string.Format ("Lv {0}" ,nextDef == null?"Max":curLv.ToString ());
        string lvStr2 = nextDef == null? string.Empty :string.Format ("Lv {0}" ,(curLv+1).ToString ());
        string tipsStr= curDef.Desc ;
        string tipsStr2= nextDef == null? string.Empty : nextDef.Desc ;
            
        lvTips.SetData(lvStr,lvStr2);
        effectTips.SetData(tipsStr,tipsStr2);

        if (nextDef != null)
        {
            
            // The cost shown is for reaching the next level, not the current one.
            costText.text = nextDef.CostDiamond.ToString ();
            SetEnable (true);
        }
        else
            SetEnable (false  );
    }

    public AdventureLvUpType GetData()
    {
        return adventureType;
    }
    public static string AdventureLvUpTypeToString(AdventureLvUpType type)
    {
        switch (type)
        {
            case    AdventureLvUpType.Time:
                return "提升奇遇时间";
            case    AdventureLvUpType.TimeSpan:
                return "提升奇遇时间间隔";
            case    AdventureLvUpType.Drop:
                return "提升奇遇获得元宝掉落";
        }
        // Types not matched above get an empty label.
        return string.Empty ;
    }

    void SetEnable(bool isEnable)
    {
        lvUpBtnGO.SetActive(isEnable);
    }

    
    
}
