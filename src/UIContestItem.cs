/*
 * Shows one contest entry in a list. Reward type 1 or 2 picks the piece sprite and shows the
 * learned tag when the default hero already has that gest or pet. The quality sprite and owned
 * count come from the user's item matching PieceTypeID. The entry's condition decides whether the
 * button can be pressed, whether the images are grayed and whether the tip row is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Data;
using pellanix;
using cfg;

public class UIContestItem : BaseItemView 
{
    public Button btn;
    public GrayImage pieceImg;
    public Sprite[] pieceSp;
    public GrayImage quaImg;
    public Sprite[] quaSp;
    public GrayImage learnTag;
    public Text curCountText;
    public Text nameText;
    public Text TipsText;

    private ContestDefine data;
    public override void SetData(object data)
    {
        this.data = data as ContestDefine;
        UpdateUI();
    }

    public ContestDefine GetData()
    {
        return data;
    }

    public override void UpdateUI()
    {
        // For reward types other than 1 or 2, the piece sprite and learned tag are left as they
        // were.
        if(data.RewardType == 1)
        {
            //学到功法
            pieceImg.Sprite = pieceSp[0];
            learnTag.enabled = (pellanix.Singleton<GameMainManager>.instance.userData.defaultHero.GetGestByTypeID(data.GestTypeID) != null);
        }
        else if(data.RewardType == 2)
        {
            pieceImg.Sprite = pieceSp[1];
            learnTag.enabled = (pellanix.Singleton<GameMainManager>.instance.userData.defaultHero.GetPetByTypeID(data.PetTypeID) != null);
        }
        var curMiji = pellanix.Singleton<GameMainManager>.instance.userData.GetItemByTypeID(data.PieceTypeID);
        // Built with a count of 0 only to get the display name of the item with MijiTypeID.
        var showData = new PropsData(data.MijiTypeID, 0);
        
        // Quality is mapped onto the three quality sprites and clamped at both ends: Qua 3 or
        // lower gives 0, 4 gives 1, and 5 or higher gives 2.
        int index = Mathf.Clamp((int)curMiji.Qua - 3, 0, 2);
        quaImg.Sprite = quaSp[index];

        curCountText.text = string.Format("拥有：{0}", curMiji.Count);
        var conditionData = pellanix.Singleton<GameMainManager>.instance.config.GetConditionByID(data.ConditionID);
        string tipsStr = string.Empty;
        // GetIsPass returns whether the condition holds and writes the tip text to tipsStr.
        bool resault = conditionData.GetIsPass(pellanix.Singleton<GameMainManager>.instance.userData, pellanix.Singleton<GameMainManager>.instance.gameInfo, pellanix.Singleton<GameMainManager>.instance.config, out tipsStr);
        TipsText.text = tipsStr;

        btn.interactable = resault;
        // The tip row appears only when the condition fails, and the same flag grays all three
        // images.
        TipsText.transform.parent.gameObject.SetActive(!resault);
        pieceImg.SetGray(!resault);
        quaImg.SetGray(!resault);
        learnTag.SetGray(!resault);
        nameText.text = RichTextUtil.AddColor(showData.Name, RichTextUtil.GetQuaColor(curMiji.Qua));
        
    }
}
