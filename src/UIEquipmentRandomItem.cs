/*
 * Shows one equipment attribute row: a lock toggle plus a name and value label, or nothing for
 * null.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIEquipmentRandomItem : MonoBehaviour
{
    public Toggle Toggle;
    public Text Label;

    public void SetData(AttributeData data)
    {
        // For a non-null attribute the toggle is shown and always reset to unlocked, and the value
        // is appended in green after the name. Null hides both parts and also clears the toggle,
        // so a hidden row never counts as locked. Rows may lack a toggle; that case is skipped.
        if (data != null)
        {
            if (Toggle != null)
            {
                Toggle.gameObject.SetActive(true);
                Toggle.isOn = false;
            }

            Label.gameObject.SetActive(true);
            Label.text = data.Name + RichTextUtil.AddColor("  +" + data.ValueString, "#14A309FF");
        }
        else
        {
            if (Toggle != null)
            {
                Toggle.gameObject.SetActive(false);
                Toggle.isOn = false;
            }

            Label.gameObject.SetActive(false);
        }
    }

}
