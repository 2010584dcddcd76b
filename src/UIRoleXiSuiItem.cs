/*
 * Shows one attribute's xisui (洗髓) row for a hero: the count label, the attribute bonus, the next
 * required item and how many of it the player owns. The config entry for the attribute type and
 * current count decides the layout. If an entry is found, the row is filled from it. If none is
 * found, the row shows the fallback text and an empty item cell.
 */
using cfg;
using UnityEngine;
using UnityEngine.UI;

public class UIRoleXiSuiItem : MonoBehaviour
{
    public ItemCell cell;
    public Text nameLabel;
    public Text hasCountLabel;
    public Text xisuiCountLabel;
    public Text attrLabel;

    public PropTag type;

    public void SetData(PropTag type, int xisuiCount, int xisuiValue,int lv)
    {
        this.type = type;
        int count = xisuiCount;
        int maxCount = GameMainManager.instance.config.HeroXiSui.Count / 4;
        // Integer division floors before FloorToInt, then the result is capped by maxCount; e.g.
        // lv 35 gives (35-11)/10 = 2, times 10 = 20; any lv at or below 11 gives 0.
        int alreadyXisuiCount = Mathf.Min(Mathf.FloorToInt(Mathf.Max(lv - 11, 0) / 10) * 10, maxCount);

        xisuiCountLabel.text = string.Format("洗髓次数: {0}/{1}", count, alreadyXisuiCount);
        // A null result means no config entry exists for this count, which takes the else branch.
        HeroXiSuiDefine define = GameMainManager.instance.config.GetHeroXiSuiByType(type, count);
        if (define != null)
        {
            int value = xisuiValue;
            attrLabel.text = string.Format("{0} + {1}", GameDef.PropTagToString(type), value);

            var itemData = new Game.Data.PropsData(define.NeedItemTypeID, 0);
            cell.SetData(itemData);
            nameLabel.text = itemData.Name;

            var hasItem = GameMainManager.instance.userData.GetItemByTypeID(itemData.TypeID);
            int hasCount = 0;
            if (hasItem != null)
            {
                hasCount = hasItem.Count;
            }

            hasCountLabel.text = UITools.GetItemCountText(define.ItemCount, hasCount);
        }
        else
        {
            attrLabel.text = "已经升满";
            hasCountLabel.text = string.Empty;
            nameLabel.text = string.Empty;
            cell.SetData(null);
        }
    }
}
