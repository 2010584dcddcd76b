/*
 * Fills a map list entry from a ZonesMapDefine: it renames the GameObject by ID, sets the name
 * label and loads the icon from the "Icon_MapIcons" atlas at native size.
 */
using cfg;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class UIZonesMapItem : MonoBehaviour
{
    public SpriteAtlasImage     Icon;
    public Text                 NameLabel;

    [HideInInspector]
    public ZonesMapDefine Data;

    void Awake () {
    }

    public void SetData(ZonesMapDefine data)
    {
        this.name = "Item_" + data.ID;
        Data = data;

        NameLabel.text = data.Name;
        Icon.isSetNativeSize = true;
        Icon.SetSpriteName(data.Icon, "Icon_MapIcons");
    }
}
