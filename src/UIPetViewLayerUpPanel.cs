/*
 * Shows the selected pet's rank and layer progress: the skill of each layer at the current rank,
 * the level needed to break through, and the layer-up costs compared with the bag. It also drives
 * UIPetAnimationsControl. The fields petData, lastRank and lastLayer let SetData tell a newly
 * selected pet, which replays the intro sequence, from a change to the same pet, which plays the
 * layer-up effect. needAnim postpones the intro until OnEnable when the panel is hidden at the
 * time of selection.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Data;
using DG.Tweening;

/// <summary>
/// 内功境界界面
/// </summary>
public class UIPetViewLayerUpPanel : MonoBehaviour
{
    public Text NameLabel;
    public Text LayerNameLabel;
    public ItemCell[] cells;
    public Text LvUpLimitLabel;
    public ItemCell costItem;
    public ItemCell costMiJi;
    public Button LayerUpBtn;
    // animation
    public UIPetAnimationsControl animationCtr;
    
    /// <summary>
    /// Last pet shown, compared by reference to detect a new selection.
    /// </summary>
    private PetData petData;
    /// <summary>
    /// Set when an intro was requested while the panel was inactive.
    /// </summary>
    private bool needAnim;
    /// <summary>
    /// Rank and layer as last shown, kept apart from petData because that same object may already
    /// hold the new values.
    /// </summary>
    private int lastRank;
    private int lastLayer;

    void Awake()
    {
        this.costItem.showTips = true;
        this.costMiJi.showTips = true;
    }

    void OnEnable()
    {
        // Plays the intro postponed by SetData once the panel becomes visible.
        if (this.needAnim)
        {
            this.InitAnimation(this.petData);
        }
    }

    public void SetData(PetData data)
    {
        // A different pet object counts as a new selection. The intro plays now if the panel is
        // visible, otherwise it waits for OnEnable.
        if (this.petData == null || (this.petData != null && this.petData != data))
        {
            if (this.gameObject.activeInHierarchy)
            {
                this.InitAnimation(data);
            }
            else
            {
                this.needAnim = true;
            }
        }
        else if (this.petData != null && this.petData == data && data.Layer > 0 &&
            (data.Rank != this.lastRank || data.Layer != this.lastLayer))
        {
            // Same object with a changed rank or layer (layer above zero) plays only the step
            // animation instead of the full intro.
            this.PlayerLayerUpAnimation(data);
        }
        this.petData = data;
        // Stored after the comparison above, so the next call compares against what this call
        // showed.
        this.lastRank = data != null ? (int)data.Rank : 0;
        this.lastLayer = data != null ? data.Layer : 0;
        if (data != null)
        {
            // name
            this.NameLabel.text = string.Format("{0}：<color=#591e00>等级</color> {1} {2}",
                data.Name, data.Lv, data.Pos <= 0 ? string.Empty : "使用中");
            this.LayerNameLabel.text = this.GetLayerName(data.Rank, data.Layer);
            // skills
            for (int i = 0; i < this.cells.Length; i++)
            {
                var cell = this.cells[i];
                // Cell i shows the current rank's skill for layer i+1, greyed until that layer is
                // active.
                var skillData = data.GetSkillData(data.Rank, i + 1);
                cell.SetData(skillData);
                cell.SetGray(!data.IsSkillActive(data.Rank, i + 1));
                cell.showTips = true;
            }
            // limit
            this.LvUpLimitLabel.text = "<升级条件>" + (!this.CanLayerUp(data.Lv, data.Rank, data.Layer) ?
                RichTextUtil.AddColor(string.Format("内功等级达到<color={1}>{0}</color>级", data.Rank * 20, "#ff0000"), "#591e00") : string.Empty);
            // cost item
            var userData = GameMainManager.instance.userData;
            this.costItem.SetData(data.LayerUpCostProps);
            var costItemData = userData.GetItemByTypeID(data.LayerUpCostProps.TypeID);
            // The count text compares the required count with the bag's count, using 0 when the
            // item is absent.
            this.costItem.Text = UITools.GetItemCountText(data.LayerUpCostProps.Count, costItemData != null ? costItemData.Count : 0);
            this.costItem.gameObject.SetActive(true);
            this.costMiJi.SetData(data.LayerUpCostMiJi);
            var costMiJiItemData = userData.GetItemByTypeID(data.LayerUpCostMiJi.TypeID);
            this.costMiJi.Text = UITools.GetItemCountText(data.LayerUpCostMiJi.Count, costMiJiItemData != null ? costMiJiItemData.Count : 0);
            // The book cell is hidden when the layer-up needs no book.
            this.costMiJi.gameObject.SetActive(data.LayerUpCostMiJi.Count > 0);
            // breaking button state
            this.LayerUpBtn.interactable = data.InstanceID > 0;
        }
        else
        {
            // reset
            this.NameLabel.text = string.Empty;
            this.LayerNameLabel.text = string.Empty;
            for (int i = 0; i < this.cells.Length; i++)
            {
                this.cells[i].SetData(null);
            }
            this.LvUpLimitLabel.text = string.Empty;
            this.costItem.gameObject.SetActive(false);
            this.costMiJi.gameObject.SetActive(false);
            this.LayerUpBtn.interactable = false;
        }
    }

    #region private function

    /// <summary>
    /// 是否满足最低等级重数
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="rank"></param>
    /// <param name="layer"></param>
    /// <returns></returns>
    private bool CanLayerUp(int lv, int rank, int layer)
    {
        // Example: rank 2, layer 3 gives break level 8, and 8 / 5 with integer division is 1, so
        // level 20 is required. Rank 2, layer 5 gives 10, which requires level 40.
        int level = this.GetPetBreakLv(rank, layer);
        return lv >= level / 5 * 20;
    }

    /// <summary>
    /// 突破宠物所需等级
    /// </summary>
    /// <param name="rank"></param>
    /// <param name="layer"></param>
    /// <returns></returns>
    private int GetPetBreakLv(int rank, int layer)
    {
        // Counts layers as five per rank, e.g. rank 3, layer 2 gives 12.
        var breakLv = (rank - 1) * 5 + layer;
        return breakLv;
    }

    /// <summary>
    /// 内功层级格式化
    /// </summary>
    /// <param name="rank"></param>
    /// <param name="layer"></param>
    /// <returns></returns>
    private string GetLayerName(int rank, int layer)
    {
        string rankLabel = GameDef.PetRankToString(rank);
        string layerLabel = string.Format("{0}：{1}重", rankLabel, layer);
        return layerLabel;
    }

    /// <summary>
    /// 初始化动画
    /// </summary>
    /// <param name="data"></param>
    public void InitAnimation(PetData data)
    {
        // Hides every skill cell, then reveals cell 4 and then cells 0 to 3 at 0.2 second steps.
        // Points already reached are lit: all of them above rank 1, or only the first layer count
        // at rank 1. This needs at least five cells.
        this.animationCtr.Init();
        for (int i = 0; i < this.cells.Length; i++)
        {
            var cell = this.cells[i];
            cell.gameObject.SetActive(false);
        }

        var seq = DOTween.Sequence();
        seq.AppendCallback(() =>
        {
            this.animationCtr.Play(0, "PetLight2");
            this.cells[4].gameObject.SetActive(true);
        });
        seq.AppendInterval(0.2f);
        for (int i = 0; i < 4; i++)
        {
            // Each callback captures its own copy of the index; without it every callback would
            // read the final loop value.
            var index = i;
            seq.AppendCallback(() =>
            {
                this.cells[index].gameObject.SetActive(true);
                this.animationCtr.PlayPointAnimation(index);
                if (data.Rank > 1 || index < data.Layer)
                {
                    this.animationCtr.PlayPointStateAnimation(index);
                }
            });
            seq.AppendInterval(0.2f);
        }
        seq.OnComplete(() =>
        {
            int rank;
            // Example: rank 3, layer 5 ends on pet state 3, while rank 3, layer 2 ends on state 2.
            if (data.Layer >= 5)
            {
                rank = (int)data.Rank;
            }
            else
            {
                rank = (int)data.Rank - 1;
            }
            this.animationCtr.PlayPetTo((ExerciseLayerEnum)rank);
        });
        this.needAnim = false;
    }

    /// <summary>
    /// 播放内功升层动画
    /// </summary>
    /// <param name="data"></param>
    private void PlayerLayerUpAnimation(PetData data)
    {
        Debug.Log(data.Layer);
        // At rank 1 the newly reached point is lit; at a higher rank reaching layer 5 plays the
        // rank's pet animation. The point for layer N is index N-1, e.g. layer 3 lights point 2.
        if (data.Rank == 1)
        {
            // 增加点阵光点亮动画
            this.animationCtr.PlayPointStateAnimation(data.Layer - 1);
        }
        else if (data.Layer == 5)
        {
            // 播放自身阶动画
            this.animationCtr.PlayPetAnimation((ExerciseLayerEnum)(data.Rank));
        }
        // Safe as an index because SetData calls this only when the layer is above zero.
        this.animationCtr.PlayPointAnimation(data.Layer - 1);
    }
    #endregion
}
