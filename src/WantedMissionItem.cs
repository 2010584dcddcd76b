/*
 * One bounty slot, showing the mission's NPC head, level, name, description and reward cells, plus
 * the button that matches the mission state. InitItem looks up the mission, its NPC and the NPC's
 * first actor from config, loads the head sprite asynchronously and stores WantedID. The accept
 * and reward buttons then send that ID through WantedMissionManager.
 */
using UnityEngine;
using cfg;
using Game.Data;
using pellanix;
using UnityEngine.UI;

public class WantedMissionItem : MonoBehaviour {
    public GameObject ActivePanel;
    public GameObject EmptyPanel;
    public GameObjectPool ItemPool;
    public Image Head;
    public Text Lev;
    public Text Name;
    public Text Desc;
    public ScrollRect Scroll;
    public Button ReceiptBtn;
    public GameObject Done;
    public Button RewardBtn;

    /// <summary>
    /// Set by InitItem only after the mission is found in config; both buttons send this value.
    /// </summary>
    public int WantedID;
    private void Awake() {
        // Listeners are added once in Awake, so repeated InitItem calls do not stack them.
        ReceiptBtn.onClick.AddListener(onClickedReceiptBtn);
        RewardBtn.onClick.AddListener(onClickedRewardBtn);
    }
    public void ShowEmptyPanel() {
        ActivePanel.SetActive(false);
        EmptyPanel.SetActive(true);
    }

    public void InitItem(int wantedID, QuestState state) {
        ActivePanel.SetActive(true);
        EmptyPanel.SetActive(false);
        // Old reward cells go back to the pool first, so a reused slot shows only this mission's
        // rewards.
        ItemPool.resetAllTarget();
        WantedDefine wantedDefine = GameMainManager.instance.config.GetWantedByID(wantedID);
        // On an unknown ID the active panel stays shown with no rewards, and WantedID keeps its
        // previous value.
        if (wantedDefine == null) {
            Debug.LogError(" can not found data id=" + wantedID);
            return;
        }
        WantedID = wantedID;
        Debug.Log("wanted id = " + wantedID);


        ZonesNpcDefine npcData = GameMainManager.instance.config.GetZonesNpcByID(wantedDefine.NpcID);
        ActorsDefine actordata = GameMainManager.instance.config.GetActorsByID(npcData.Actors[0]);
        // The sprite is set inside the load callback, so the head can appear after the rest of the
        // item.
        pellanix.MonoSingleton<pellanix.assets.AssetsManager>.instance.LoadAssetAsync<UnityEngine.U2D.SpriteAtlas>(FilePathTools.GetSpriteAtlasPath("Icon_Heads"), (atls) => {
            Head.sprite = atls.GetSprite(npcData.Icon);
        });

        Name.text = npcData.Name;
        // The level comes from the first actor listed for the NPC.
        Lev.text = string.Format("等级:{0}", actordata.Lv);
        Desc.text = wantedDefine.Desc;
        //创建奖励项

        RewardDefine rewardData = GameMainManager.instance.config.GetRewardByID(wantedDefine.RewardID);
		var IItemCellDatas = rewardData.GetRewards ();
        foreach (var aData in IItemCellDatas) {
            var BigAwardItem = ItemPool.getIdleTarget<ItemCell>();
            BigAwardItem.SetData(aData);
        }

        updateMissionState(state);
    }

    public void updateMissionState(QuestState state) {
        // All three are hidden first so at most one shows: accept when Acceptable, the Done mark
        // when Accepted, the reward button when Deliverable, and nothing for any other state.
        ReceiptBtn.gameObject.SetActive(false);
        RewardBtn.gameObject.SetActive(false);
        Done.SetActive(false);

        switch (state) {
            case QuestState.UnVisable:

                break;
            case QuestState.Acceptable:
                ReceiptBtn.gameObject.SetActive(true);
                break;
            case QuestState.Accepted:
                Done.SetActive(true);
                break;
            case QuestState.Deliverable:
                RewardBtn.gameObject.SetActive(true);
                break;
            case QuestState.Complate:
                break;
            default:
                break;
        }
    }

    private void onClickedReceiptBtn() {
        WantedMissionManager.instance.SendAcceptWantedMsg(WantedID);
    }
    private void onClickedRewardBtn() {
        WantedMissionManager.instance.SendAcquireWantedRewardMsg(WantedID);

    }

}
