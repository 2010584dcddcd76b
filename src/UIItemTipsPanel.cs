/*
 * Shows a simple item tip: title and description, plus the item cell when the data names a sprite
 * atlas, otherwise the cell's parent object is hidden. Null data leaves the panel unchanged.
 */
using Game.Data;
using pellanix;
using pellanix.msg;
using pellanix.op;
using UnityEngine;
using UnityEngine.UI;

public class UIItemTipsPanel : MonoBehaviour
{
    public ItemCell cell;
    public Text titleLabel;
    public Text descLabel;

    void Start()
    {

    }

    public void SetData(IItemCellData data)
    {
        if(data == null)
        {
            return;
        }
        
        if(!string.IsNullOrEmpty(data.SpriteAtlasName))
        {
            cell.transform.parent.gameObject.SetActive(true);
            cell.SetData(data);
        }
        else
        {
            cell.transform.parent.gameObject.SetActive(false);
        }

        titleLabel.text = data.Name;
        descLabel.text = data.Desc;
    }
}
