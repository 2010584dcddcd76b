/*
 * Popup mail window. The left side is a list of pooled MailItem rows in MailManager's order. The
 * right panel shows the selected mail's text, its reward cells and either a claim or a delete
 * button. _curMailID links the two sides: it is reset to 0 on each show and restored after each
 * "UpdateMailView" event by selecting the matching row again. The buttons only send requests
 * through MailManager; the window redraws when that event fires or a row is clicked.
 */
using System.Collections.Generic;
using pellanix;
using pellanix.ui;
using dordetec;
using UnityEngine;
using UnityEngine.UI;
using LanlaFen.Utils;
using UnityEngine.Events;

public class MailView : UIBaseViewCtr
{
    public EasyObjectPool ObjectPool;
    public Button GetAllBtn;
    public Button GetBtn;
    public Button RemoveBtn;
    public Text Info;
    public Text InfoType;
    public ScrollRect LeftScroll;
    public ScrollRect RewardScroll;
    /// <summary>
    /// ID of the selected mail; 0 means nothing is chosen, since updateLeftList re-selects only
    /// positive values.
    /// </summary>
    int _curMailID;

    List<MailItem> _mailItems = new List<MailItem>();
    List<LanlaFen.Utils.PoolObject> _mailRewardItems = new List<LanlaFen.Utils.PoolObject>();

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIMailView,
                    type = UISettings.UIViewType.PopUp,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose
                };
            }
            return _viewData;
        }
    }

    void Awake()
    {
        this.GetAllBtn.onClick.AddListener(this.onClickedGetAllBtn);
        this.GetBtn.onClick.AddListener(this.onClickedGetBtn);
        this.RemoveBtn.onClick.AddListener(this.onClickedRemoveBtn);
    }

    void OnEnable()
    {
        // The listener lives only while the object is enabled and is paired with the removal in
        // OnDisable.
        EventDispatcher.AddEventListener("UpdateMailView", this.updateView);
    }

    void OnDisable()
    {
        EventDispatcher.RemoveEventListener("UpdateMailView", this.updateView);
    }

    protected override void StartShowWindow(params object[] data)
    {
        _curMailID = 0;
        this.updateView();
    }

    private void updateView()
    {
        // The list is rebuilt first because re-selecting inside it fills the right panel. The
        // second fill then does a fresh lookup, which empties the panel if the selected mail is
        // gone.
        this.updateLeftList();
        this.updateRightPanel(Singleton<MailManager>.GetInstance().QueryMailInfo(_curMailID));
    }

    private void updateLeftList()
    {
        // Previous rows go back to the pool before new ones are spawned, so the list never holds
        // stale or doubled rows.
        foreach (MailItem item in _mailItems)
        {
            item.Despawn();
        }
        _mailItems.Clear();

        List<int> mailIDs = Singleton<MailManager>.GetInstance().MailSortListIDs;
        for (int i = 0; i < mailIDs.Count; ++i)
        {
            var mailInfo = Singleton<MailManager>.GetInstance().QueryMailInfo(mailIDs[i]);
            MailItem item = ObjectPool.Spawn<MailItem>("mail_item");
            item.transform.SetParent(LeftScroll.content, false);
            // State 2 or higher counts as read here, which hides the unread dot.
            item.InitItem(mailInfo.ID, mailInfo.Title, mailInfo.SendTime, mailInfo.State >= 2);
            item.OnClickedMailItemHandler = this.onClickedMailItem;
            _mailItems.Add(item);

            // Restores the selection after a rebuild. This also repeats the read request, which
            // MailManager ignores unless the mail is still in state 1.
            if (_curMailID > 0 && mailIDs[i] == _curMailID)
            {
                this.onClickedMailItem(_curMailID);
            }
        }
    }

    private void updateRightPanel(Pb.GS2CMailMsg.Types.MailInfo data)
    {
        // Both buttons and all reward cells are reset first, so a null mail leaves an empty panel
        // with no buttons.
        this.RemoveBtn.gameObject.SetActive(false);
        this.GetBtn.gameObject.SetActive(false);
        this.InfoType.text = string.Empty;

        foreach (LanlaFen.Utils.PoolObject item in _mailRewardItems)
        {
            item.Despawn();
        }
        _mailRewardItems.Clear();
        if (data == null)
        {
            this.Info.text = string.Empty;
        }
        else
        {
            this.Info.text = data.Content;
            Debug.Log(data.ToString());
            // States 1 and 2 list Sliver, diamonds and appendices, then offer Get; any other state
            // offers only Remove. Example: a state-2 mail with 10 Sliver and one category-1
            // appendix gets two cells and the Get button.
            if (data.State == 1 || data.State == 2)
            {
                if (data.Sliver > 0)
                {
                    Game.Data.PropsData propsData = new Game.Data.PropsData(100002, data.Sliver);
                    if (propsData != null)
                    {
                        LanlaFen.Utils.PoolObject mailRewardItem = ObjectPool.Spawn<LanlaFen.Utils.PoolObject>("reward_item");
                        var itemCell = mailRewardItem.GetComponent<ItemCell>();

                        itemCell.transform.SetParent(RewardScroll.content, false);
                        itemCell.SetData(propsData);
                        _mailRewardItems.Add(mailRewardItem);
                    }
                }

                if (data.Diamond > 0)
                {
                    Game.Data.PropsData propsData = new Game.Data.PropsData(100001, data.Diamond);
                    if (propsData != null)
                    {
                        LanlaFen.Utils.PoolObject mailRewardItem = ObjectPool.Spawn<LanlaFen.Utils.PoolObject>("reward_item");
                        var itemCell = mailRewardItem.GetComponent<ItemCell>();

                        itemCell.transform.SetParent(RewardScroll.content, false);
                        itemCell.SetData(propsData);
                        _mailRewardItems.Add(mailRewardItem);
                    }
                }

                foreach (var appendix in data.AppendixList)
                {
                    // Category 1 builds props data from type and count, and category 2 builds
                    // equipment data from type alone; any other category adds no cell.
                    if (appendix.ItemCategory == 1)
                    {
                        Game.Data.PropsData propsData = new Game.Data.PropsData(appendix.ItemType, appendix.Count);
                        if (propsData != null)
                        {
                            LanlaFen.Utils.PoolObject mailRewardItem = ObjectPool.Spawn<LanlaFen.Utils.PoolObject>("reward_item");
                            var itemCell = mailRewardItem.GetComponent<ItemCell>();

                            itemCell.transform.SetParent(RewardScroll.content, false);
                            itemCell.SetData(propsData);
                            _mailRewardItems.Add(mailRewardItem);
                        }
                    }
                    else if (appendix.ItemCategory == 2)
                    {
                        Game.Data.EquipData equipData = new Game.Data.EquipData(appendix.ItemType);
                        if (equipData != null)
                        {
                            LanlaFen.Utils.PoolObject mailRewardItem = ObjectPool.Spawn<LanlaFen.Utils.PoolObject>("reward_item");
                            var itemCell = mailRewardItem.GetComponent<ItemCell>();

                            itemCell.transform.SetParent(RewardScroll.content, false);
                            itemCell.SetData(equipData);
                            _mailRewardItems.Add(mailRewardItem);
                        }
                    }
                }
                this.GetBtn.gameObject.SetActive(true);
            }
            else
            {
                this.RemoveBtn.gameObject.SetActive(true);
            }
        }
    }

    private void onClickedMailItem(int mailID)
    {
        _curMailID = mailID;
        // Marks only the clicked row as selected, hides its dot, requests the read and shows its
        // details; rows with other IDs are just deselected.
        foreach (MailItem item in _mailItems)
        {
            item.SelectState = item.MailID == mailID;
            if (item.MailID == mailID)
            {
                item.HidePot();
                Singleton<MailManager>.GetInstance().SendMailReadMsg(item.MailID);
                var mailInfo = Singleton<MailManager>.GetInstance().QueryMailInfo(item.MailID);
                this.updateRightPanel(mailInfo);
            }
        }
    }

    private void onClickedGetAllBtn()
    {  
        // Claims every mail that MailManager reports as unclaimed in one request, and sends
        // nothing when that list is empty.
        var unAcceptRewardMailIDs = Singleton<MailManager>.GetInstance().GetUnAcceptRewardMailIDs();
        if (unAcceptRewardMailIDs.Count > 0)
        {
            Singleton<MailManager>.GetInstance().SendGetRewardMsg(unAcceptRewardMailIDs);
        }
    }

    private void onClickedGetBtn()
    {
        Debug.Log("+++++onClickedGetBtn , " + _curMailID);
        var mailInfo = Singleton<MailManager>.GetInstance().QueryMailInfo(_curMailID);
        if (mailInfo != null)
        {
            // A request is sent only when the selected mail has appendices, diamonds or Sliver.
            if (mailInfo.AppendixList.Count > 0 || mailInfo.Diamond > 0 || mailInfo.Sliver > 0)
            {
                Singleton<MailManager>.GetInstance().SendGetRewardMsg(new List<int>() { mailInfo.ID } );
            }
        }
    }

    private void onClickedRemoveBtn()
    {
        var mailInfo = Singleton<MailManager>.GetInstance().QueryMailInfo(_curMailID);
        if (mailInfo != null)
        {
            // Sends the delete request only; this method does not remove the mail from
            // MailManager's dictionary.
            Singleton<MailManager>.GetInstance().SendDelMailMsg(mailInfo.ID);
        }
    }
}
