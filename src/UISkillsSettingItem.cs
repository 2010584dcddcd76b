/*
 * A clickable cell that shows one pet or one gest (招式), plus the small data holder it displays.
 * SetData clears the cell when given null. For a GestData it shows level, name and a type icon.
 * For a PetData it shows level and name and hides the tag. Clicks raise onClick only while the
 * cell holds data, so the owning panel never receives an empty cell.
 */
using pellanix.ui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISkillsSettingItem : BaseItemView, IPointerClickHandler
{
    [System.Serializable]
    public class ClickEvent : UnityEngine.Events.UnityEvent<UISkillsSettingItem> { }

    public ItemCell cell;
    public GameObject tagGo;
    public Image tagImg;
    public Text lvText;
    public Text nameText;
    public int index;

    public ClickEvent onClick;

    private UISkillsSettingData _data = null;

    public override void SetData(object data)
    {
        // Any object that is not a UISkillsSettingData becomes null here and clears the cell.
        SetData(data as UISkillsSettingData);
    }

    private void SetData(UISkillsSettingData data)
    {
        this._data = data;
        if (data == null)
        {
            lvText.text = string.Empty;
            nameText.text = string.Empty;
            tagGo.SetActive(false);
            cell.SetData(null);
        }
        else
        {
            cell.SetData(data.data);
            // Only the cell whose index is 0 greys out, and only while its data is flagged
            // selected.
            cell.SetGray(index == 0 && data.isSelected);

            // If data.data is neither type, the level and name texts keep their previous values.
            if (data.data is Game.Data.GestData)
            {
                var gesetData = data.data as Game.Data.GestData;
                lvText.text = gesetData.GestLv.ToString() + "级";
                nameText.text = gesetData.Name;
                tagGo.SetActive(true);
                SetTagImg(gesetData.Type);
            }
            else if (data.data is Game.Data.PetData)
            {
                var petData = data.data as Game.Data.PetData;
                lvText.text = petData.Lv.ToString() + "级";
                nameText.text = petData.Name;
                tagGo.SetActive(false);
            }
        }
    }

    public UISkillsSettingData GetData()
    {
        return _data;
    }

    private void SetTagImg(ZhaoShiTag zhaoshi)
    {
        string name = GameDef.ZhaoShiTagToSkillIcon(zhaoshi);
        // The atlas is loaded only when the shown sprite's name differs, and the sprite is
        // assigned asynchronously in the callback.
        if (tagImg.sprite == null || tagImg.sprite.name != name)
        {
            string assetPath = FilePathTools.GetSpriteAtlasPath("Icon_Skills");
            pellanix.MonoSingleton<pellanix.assets.AssetsManager>.instance.LoadAssetAsync<UnityEngine.U2D.SpriteAtlas>(assetPath, (sa) =>
            {
                var sprite = sa.GetSprite(name);
                tagImg.sprite = sprite;
                tagImg.color = new Color(1, 1, 1, 1);
            });
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (_data != null)
        {
            onClick.Invoke(this);
        }
    }
}

/// <summary>
/// One instance is shared between the list cell and any slot showing it, so changing isSelected
/// affects both.
/// </summary>
public class UISkillsSettingData
{
    public bool isSelected;
    public IItemCellData data;
}
