/*
 * A panel that shows one Gest's details and holds the buttons for raising its level and its
 * passive layer. Awake resolves every widget from fixed child paths and wires three clicks through
 * UIEvents.Listen: the level button, the layer button, and a click on the panel's own object,
 * which deactivates it. RefreshUpgradePanel then fills the icon, header texts and current-level
 * description from a Gest, using LoadMgr for the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestUpgradePanel : MonoBehaviour {
    /// <summary>
    /// 心法图标
    /// </summary>
    private Image _icon;

    /// <summary>
    /// 心法简介
    /// </summary>
    private Text _gestInfo;

    /// <summary>
    /// 心法名称
    /// </summary>
    private Text _name;
    /// <summary>
    /// 出招时间
    /// </summary>
    private Text _cd;
    /// <summary>
    /// 招式
    /// </summary>
    private Text _zhaoshi;

    /// <summary>
    /// 消耗真气
    /// </summary>
    private Text _costZQ;
    /// <summary>
    /// 心法描述
    /// </summary>
    private Text _gestContent;

    /// <summary>
    /// 当前等级描述
    /// </summary>
    private Text _curLvContent;

    /// <summary>
    /// 当前等级下一级描述
    /// </summary>
    private Text _nextLvContent;

    /// <summary>
    /// 可提升描述
    /// </summary>
    private Text _lvUpContent;

    /// <summary>
    /// 等级升级按钮
    /// </summary>
    private Button _skillUpBtn;

    /// <summary>
    /// 等级升级所需要的材料面板
    /// </summary>
    private GameObject _lvUpNeedPanel;

    /// <summary>
    /// 层数升级预览描述
    /// </summary>
    private Text _layerContent;

    /// <summary>
    /// 层数升级可提升描述
    /// </summary>
    private Text _layerUpContent;

    /// <summary>
    /// 层数升级所需要的材料面板
    /// </summary>
    private GameObject _layerUpNeedPanel;

    /// <summary>
    /// 层数升级按钮
    /// </summary>
    private Button _layerUpBtn;

    /// <summary>
    /// 被动心法层级
    /// </summary>
    private LayerStarGrid _starGrid;

	// Use this for initialization
	void Awake () {
        // Each child path must exist under this panel. Find returns null for a missing path, and
        // calling GetComponent on that null throws, which stops Awake before the later fields and
        // click handlers are set.
        _icon = transform.Find("GestSetItem1/icon").GetComponent<Image>();
        _gestInfo = transform.Find("GestSetItem1/content").GetComponent<Text>();
        _name = transform.Find("GestSetItem1/name").GetComponent<Text>();
        _cd = transform.Find("GestSetItem1/cd").GetComponent<Text>();
        _zhaoshi = transform.Find("GestSetItem1/zhaoshi").GetComponent<Text>();
        _costZQ = transform.Find("GestSetItem1/xiaohao").GetComponent<Text>();
        _gestContent = transform.Find("GestSetItem1/info").GetComponent<Text>();
        _curLvContent = transform.Find("cur_lv_content").GetComponent<Text>();
        _nextLvContent = transform.Find("next_lv_content").GetComponent<Text>();
        _lvUpContent = transform.Find("lv_up_content").GetComponent<Text>();
        _lvUpNeedPanel = transform.Find("lv_up_need_panel").gameObject;
        _skillUpBtn = transform.Find("skill_up_btn").GetComponent<Button>();
        _starGrid = transform.Find("star_grid").GetComponent<LayerStarGrid>();
        _layerContent = transform.Find("layer_content").GetComponent<Text>();
        _layerUpContent = transform.Find("layer_up_content").GetComponent<Text>();
        _layerUpNeedPanel = transform.Find("layer_up_need_panel").gameObject;
        _layerUpBtn = transform.Find("layer_up_btn").GetComponent<Button>();
        // These are hooked through UIEvents.Listen rather than the Button's own onClick, so each
        // handler receives the clicked GameObject.
        UIEvents.Listen(_skillUpBtn.gameObject).onClick = onClickedLvUpBtn;
        UIEvents.Listen(_layerUpBtn.gameObject).onClick = onClickedLayerUpBtn;
        // Clicking the panel's own object hides it, and it stays inactive until other code calls
        // SetActive(true) on it.
        UIEvents.Listen(this.gameObject).onClick = delegate(GameObject go) 
        {
            this.gameObject.SetActive(false);
        };
	}

    public void RefreshUpgradePanel(Gest gest)
    {
        // A null gest leaves every widget showing whatever the previous call wrote.
        if (gest != null)
        {
            _icon.sprite = Singleton<LoadMgr>.GetInstance().GetSprite(gest.GetIcon());
            _name.text = gest.GetName();
            // Each label is a fixed prefix followed by the value; for example, a skill CD of 3
            // shows as 出招时间:3.
            _cd.text = string.Format("出招时间:{0}", gest.GetSkillCD().ToString());
            _zhaoshi.text = string.Format("类型:{0}", GameDef.ZhaoShiTagToString(gest.GetZhaoShiTag()));
            // The cost and current-level texts come from gest.MountSkill, so a gest whose
            // MountSkill is null throws here after the earlier labels have already been updated.
            _costZQ.text = string.Format("真气消耗:{0}", gest.MountSkill.GetCostZQ());
            _gestContent.text = gest.GetDesc();
            _curLvContent.text = string.Format("<当前等级>\n{0}", gest.MountSkill.GetDesc());
            
        }
    }
    /// <summary>
    /// 点击等级升级按钮响应函数
    /// </summary>
    private void onClickedLvUpBtn(GameObject go)
    {
    }
    /// <summary>
    /// 点击层数升级按钮响应函数
    /// </summary>
    private void onClickedLayerUpBtn(GameObject go)
    {

    }
}
