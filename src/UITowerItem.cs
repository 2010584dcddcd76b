/*
 * Shows one floor entry in the tower list, set by comparing its floor ID with the current floor.
 * The current floor can be challenged and is in color. Lower floors are marked as cleared and
 * grayed, and higher floors are grayed with no tip. The head icon comes from the floor's first
 * actor.
 */
using UnityEngine;
using UnityEngine.UI;
using pellanix;
using cfg;

public class UITowerItem : MonoBehaviour
{
    public Button btn;
    public SpriteAtlasImage headImg;
    public Text text;
    public Text tipsText;

    TowerDefine _data;

    /// <summary>
    /// With currFloor 5, floor 5 gets an enabled button, floor 3 is marked as cleared, and floor 7
    /// is locked. Only the floor equal to currFloor keeps its button interactable.
    /// </summary>
    public void SetData(TowerDefine data, int currFloor)
    {
        _data = data;

        var hero = Singleton<GameMainManager>.instance.config.GetActorsByID(data.ActorID1);

        btn.interactable = currFloor == data.ID;
        text.text = data.Name;
        headImg.SetSpriteName(hero.Icon, "Icon_Heads");

        if(currFloor == data.ID)
        {
            tipsText.text = "可挑战";
            tipsText.color = new Color(1, 0.96f, 0.705f);
            headImg.SetGray(false);

            text.color = new Color(1, 0.96f, 0.705f);
        }
        else if(data.ID < currFloor)
        {
            tipsText.text = "通关";
            tipsText.color = new Color(1, 0, 0);
            headImg.SetGray(true);

            text.color = new Color(0.3f, 0.3f, 0.3f);
        }
        else
        {
            tipsText.text = string.Empty;
            headImg.SetGray(true);

            text.color = new Color(0.3f, 0.3f, 0.3f);
        }
    }

    public TowerDefine GetData()
    {
        return _data;
    }
}
