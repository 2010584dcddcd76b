/*
 * Fills one entry in a zone's option list. It sets the label, keeps the data, and renames the
 * GameObject by the data's kind with its id. Only quests show a tag image, and its sprite depends
 * on the quest state.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesDialogItem : MonoBehaviour
{
    public Text NameText;
    public Image TagImg;

    public Sprite[] TagSprites;
    public object Data;

    public void SetData(string label, object data)
    {
        Data = data;

        NameText.text = label;
        // The tag is hidden first and shown only for quests. A quest in any other state keeps
        // whatever sprite the image already had, and index 0 of TagSprites is not used here.
        TagImg.gameObject.SetActive(false);
        if (data is QuestData)
        {
            QuestData quest = data as QuestData;
            // Sets the GameObject's name, so quest 12 becomes "Quest_12". Unmatched data is named
            // "Item".
            name = string.Format("Quest_{0}", quest.ID);
            TagImg.gameObject.SetActive(true);
            if (quest.State == QuestState.Acceptable)
            {
                TagImg.sprite = TagSprites[1];
            }
            else if(quest.State == QuestState.Accepted)
            {
                TagImg.sprite = TagSprites[2];
            }
            else if(quest.State == QuestState.Deliverable)
            {
                TagImg.sprite = TagSprites[3];
            }
        }
        else if(data is DialogData)
        {
            DialogData dialog = data as DialogData;
            name = string.Format("Dialog_{0}", dialog.id);
        }
        else if(data is NpcFacilityType)
        {
            NpcFacilityType npcFacility = (NpcFacilityType)data;
            name = string.Format("Facility_{0}", npcFacility);
        }
        else if (data is cfg.ZonesItemDefine)
        {
            cfg.ZonesItemDefine item = (data as cfg.ZonesItemDefine);
            name = string.Format("ZonesItem_{0}", item.ID);
        }
        else
        {
            name = "Item";
        }
    }
}
