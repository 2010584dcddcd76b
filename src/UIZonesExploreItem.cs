/*
 * Fills one exploration entry with its name, explore value and description. Its State controls
 * whether it can be selected, whether the completed mark shows, and whether the reward box shows
 * and can be clicked.
 */
using Game.Data;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesExploreItem : BaseItemView
{
    public Selectable selectable;
    public Text nameText;
    public Text exploreValueText;
    public Text descText;
    public Button boxBtn;
    public Image complateImg;

    public ZonesExploreData.ExploreItemData Data;
    /// <summary>
    /// The generic override that grid layouts call. It forwards through an as-cast to the typed
    /// overload.
    /// </summary>
    public override void SetData(object data)
    {
        SetData(data as ZonesExploreData.ExploreItemData);
    }

    public void SetData(ZonesExploreData.ExploreItemData data)
    {
        Data = data;
        nameText.text = data.StoryName;
        exploreValueText.text = data.ExploreValue.ToString();
        descText.text = data.Desc;
        // The box's container is hidden by default. It shows only for Complate or Received entries
        // that have a RewardID above 0, and the box is clickable only while Complate.
        boxBtn.transform.parent.gameObject.SetActive(false);
        if (data.State == ExploreState.Visable)
        {
            selectable.interactable = true;
            complateImg.enabled = false;
        }
        else if (data.State == ExploreState.Complate)
        {
            selectable.interactable = false;
            complateImg.enabled = true;
            if (data.RewardID > 0)
            {
                boxBtn.interactable = true;
                boxBtn.transform.parent.gameObject.SetActive(true);
            }
        }
        else if (data.State == ExploreState.Received)
        {
            selectable.interactable = false;
            complateImg.enabled = true;
            if (data.RewardID > 0)
            {
                boxBtn.interactable = false;
                boxBtn.transform.parent.gameObject.SetActive(true);
            }
        }

    }
}
