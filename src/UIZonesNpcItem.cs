/*
 * Displays an NPC or a zone item with a head icon, a name and tag images. For an NPC, it turns on
 * one quest tag per quest type the NPC offers and one facility tag per facility it has. For an
 * item, every tag is hidden. Data keeps whichever definition was passed.
 */
using Game.Data;
using pellanix.assets;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class UIZonesNpcItem : MonoBehaviour
{
    public SpriteAtlasImage Icon;
    public Text             NameText;
    public Image[]          QuestTags;

    public Image[]       FacilityTags;

    public object Data;

    public void SetData(cfg.ZonesNpcDefine data)
    {
        Data = data;
        // Renaming the GameObject by ID keeps pooled entries distinguishable in the hierarchy.
        this.name = "Npc_"+ data.ID;
        NameText.text = data.Name;
        SetIcon(data.Icon);
        UpdateQuestTag(data.ID);
        UpdateFacilityTag(data.NpcFacilitys);
    }


    public void SetData(cfg.ZonesItemDefine data)
    {
        Data = data;
        this.name = "Item_" + data.ID;
        NameText.text = data.Name;
        SetIcon(data.Icon);

        foreach (var item in QuestTags)
        {
            item.gameObject.SetActive(false);
        }

        foreach (var item in FacilityTags)
        {
            item.gameObject.SetActive(false);
        }

    }

    private void SetIcon(string iconName)
    {
        Icon.SetSpriteName(iconName, "Icon_Heads");
    }


    void UpdateFacilityTag(List<NpcFacilityType> list)
    {
        foreach (var item in FacilityTags)
        {
            item.gameObject.SetActive(false);
        }

        foreach (var item in list)
        {
            // Enum values map to slots shifted by one. For example, value 1 maps to
            // FacilityTags[0]; values outside the array are ignored.
            int index = (int)item - 1;
            if(index >= 0 && index < FacilityTags.Length)
            {
                FacilityTags[index].gameObject.SetActive(true);
            }
        }
    }

    void UpdateQuestTag(int npcID)
    {
        //默认不显示，所有tag设置不可见，
        //如果有任务，则将对应类型的tag显示出来
        foreach (var item in QuestTags)
        {
            item.gameObject.SetActive(false);
        }

        List<QuestData> quests = GameMainManager.instance.gameInfo.QuestInfo.GetQuestsByNpcID(npcID);
        foreach (var item in quests)
        {
            if (item.Type == QuestType.Hide)
            {
                continue;
            }

            // Hide quests are skipped above. For the others, type value n maps to QuestTags[n-1],
            // and types beyond the array end show nothing.
            int index = (int)item.Type - 1;
            if (index < QuestTags.Length)
            {
                QuestTags[index].gameObject.SetActive(true);
            }
        }

    }

}
