/*
 * Resource header that shows gold, silver, XiuWei and LingWu from the user data in shortened form.
 * Any of four update events redraws all four values, so the event payload is ignored.
 */
using pellanix;
using UnityEngine;
using UnityEngine.UI;

public class ResourcesBar : MonoBehaviour
{

    public Text GoldText;
    public Text SilverText;
    public Text XiuWeiText;
    public Text LingWuText;

    private void Awake()
    {
        // Each text's parent is expected to hold a child named Image, which is resized to its
        // sprite's native size.
        ResetIcon(this.GoldText.transform);
        ResetIcon(this.SilverText.transform);
        ResetIcon(this.XiuWeiText.transform);
        ResetIcon(this.LingWuText.transform);
    }

    void Start()
    {
        // These listeners are added in Start and removed in OnDestroy, so the bar listens for its
        // whole lifetime, including while disabled.
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener<int>("UPDATE_DIAMOND", OnUpdateResources);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener<int>("UPDATE_SILVER", OnUpdateResources);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener<int>("UPDATE_XIUWEI", OnUpdateResources);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener<int>("UPDATE_LINGWU", OnUpdateResources);

        // Draws once right away, since the events only report later changes.
        UpdateUI();
    }

    void OnDestroy()
    {
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener<int>("UPDATE_DIAMOND", OnUpdateResources);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener<int>("UPDATE_SILVER", OnUpdateResources);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener<int>("UPDATE_XIUWEI", OnUpdateResources);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener<int>("UPDATE_LINGWU", OnUpdateResources);
    }

    public void OnClickAddGoldBtn()
    {

    }

    public void OnClickAddSilverBtn()
    {

    }

    public void OnClickAddXiuWeiBtn()
    {

    }

    public void OnClickAddLingWuBtn()
    {

    }

    /// <summary>
    /// UPDATE_DIAMOND also lands here and refreshes GoldText along with the other three.
    /// </summary>
    private void OnUpdateResources(int change)
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        Game.Data.UserData userData = GameMainManager.instance.userData;
        GoldText.text = GameUtils.GetShortMoneyStr(userData.Gold);
        SilverText.text = GameUtils.GetShortMoneyStr(userData.Silver); ;
        XiuWeiText.text = GameUtils.GetShortMoneyStr(userData.XiuWei);
        LingWuText.text = GameUtils.GetShortMoneyStr(userData.LingWu); ;
    }

    private void ResetIcon(Transform tf)
    {
        // Find searches only the parent's direct children; with no match, the icon is left
        // unchanged.
        Transform image = tf.parent.transform.Find("Image");
        if (image != null)
        {
            image.GetComponent<Image>().SetNativeSize();
        }
    }

}
