/*
 * Drives a hero screen with three tab views (SX, JJ, XS) and three modal sub-dialogs shown over a
 * mask. Every view is filled from the first hero in the cached GS2CHeroListMsg plus config rows
 * from DataConfigInst. loadGameObject finds each child by path, wires the button listeners and
 * does the first fill, and OnAwake, OnShow and OnEnter refill the attributes and equipment.
 * Clicking a JJ row stores its GestPhaseMsg in currentGestPhase, which both JJ dialogs and
 * refreshJJMsg then read. Server replies reach receiveHandle only between OnEnter and OnExit, and
 * it redraws just the rows each reply affects before re-reading the attributes.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// Every widget is located through this.transform by hierarchy path strings, so renaming or
/// reordering children in the UI prefab breaks the matching Find call.
/// </summary>
public class RoleUI : IBaseView
{
    /// <summary>
    /// Ten slots, where the index is the equipment position minus one. loadGameObject fills them
    /// from the children Button1 to Button10, and refreshZBHero assigns their data.
    /// </summary>
    private EquipmentBtn[] roleEqumentBtn = new EquipmentBtn[10];

    /// <summary>
    /// After setNode switches view, exactly one of sxObj, jjObj and xsObj is active, and titleName
    /// shows the matching sprite.
    /// </summary>
    public enum E_NODE_VIEW
    {
        E_NODE_VIEW_SX = 0,
        E_NODE_VIEW_JJ = 1,
        E_NODE_VIEW_XS = 2
    }

    /// <summary>
    /// JJTP_DIALOG is 2 and NONE is 3 by implicit numbering. NONE hides all three dialogs and the
    /// mask.
    /// </summary>
    public enum E_NODE_SUB_VIEW
    {
        E_NODE_SUB_VIEW_EXP_DIALOG = 0,
        E_NODE_SUB_VIEW_JJLEVUP_DIALOG = 1,
        E_NODE_SUB_VIEW_JJTP_DIALOG,
        E_NODE_SUB_VIEW_NONE
    }

    /// <summary>
    /// Starts at SX without setNode ever running for it, so the first visibility of the three tab
    /// objects comes from the scene. A first click on the SX tab therefore changes only the tab
    /// styling, because setNode returns early.
    /// </summary>
    private E_NODE_VIEW currentView = E_NODE_VIEW.E_NODE_VIEW_SX;
    /// <summary>
    /// Starts at NONE, so the first request for any dialog passes setNode's equality check and
    /// fills it.
    /// </summary>
    private E_NODE_SUB_VIEW currentSubView = E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE;

    private Button sxBtn;
    private Button jjBtn;
    private Button xsBtn;

    private Image titleName;

    private Button backBtn;

    private GameObject sxObj;
    private GameObject xsObj;
    private GameObject jjObj;

    /// <summary>
    /// Shown behind whichever dialog is open. Its click listener calls setSubNode(NONE), which
    /// closes every dialog.
    /// </summary>
    private Button mask;

    private GameObject jjDFObj;
    private GameObject jjJFObj;
    private GameObject jjGFObj;
    private GameObject jjQFObj;
    private GameObject jjQuanFObj;
    private GameObject jjZFObj;
    private GameObject jjZhiFObj;
    private GameObject jjTFObj;
    private GameObject jjAQObj;

    private GameObject xsLDObj;
    private GameObject xsNJObj;
    private GameObject xsJGObj;
    private GameObject xsSFObj;

    /// <summary>
    /// Dialog for the hero level and experience, opened by sxJYBtn and filled by setExpDialog.
    /// </summary>
    private GameObject expDialog;

    /// <summary>
    /// jjLevupDialog is the level-up dialog for one JJ entry and jjDialog is the phase-break
    /// dialog. setJJ's row button and refreshJJMsg choose between them by comparing Lev / 10 with
    /// BreakCount.
    /// </summary>
    private GameObject jjLevupDialog;
    private GameObject jjDialog;

    private Text sxQX;
    private Text sxZQ;
    private Text sxJY;
    private Text sxJYValue;
    private Image sxJYImage;
    private Button sxJYBtn;

    private Text sxLD;
    private Text sxNJ;
    private Text sxJG;
    private Text sxSF;
    private Text sxWG;
    private Text sxWF;
    private Text sxMZ;
    private Text sxBJ;
    private Text sxRX;
    private Text sxNG;
    private Text sxNF;
    private Text sxSB;
    private Text sxBS;
    private Text sxYL;

    private Text sxGD;
    private Text sxHJ;
    private Text sxZJ;

    /// <summary>
    /// Switches the single open dialog. It activates exactly one dialog object, or none, shows the
    /// mask whenever a dialog is open, and then calls that dialog's fill method.
    /// </summary>
    private void setSubNode(E_NODE_SUB_VIEW node)
    {
        // Selecting the dialog that is already open does nothing and does not refill it, so
        // refreshJJMsg calls setJJLevupDialog or setJJTPDialog directly to redraw an open dialog.
        if (currentSubView == node)
            return;

        currentSubView = node;

        switch (currentSubView)
        {
            // The fill method runs after SetActive, so the RectTransform sizes it reads belong to
            // an active object.
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_EXP_DIALOG:
                expDialog.SetActive(true);
                jjLevupDialog.SetActive(false);
                jjDialog.SetActive(false);

                mask.gameObject.SetActive(true);
                setExpDialog();
                break;
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJLEVUP_DIALOG:
                expDialog.SetActive(false);
                jjLevupDialog.SetActive(true);
                jjDialog.SetActive(false);

                mask.gameObject.SetActive(true);

                setJJLevupDialog();
                break;
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJTP_DIALOG:
                expDialog.SetActive(false);
                jjLevupDialog.SetActive(false);
                jjDialog.SetActive(true);

                mask.gameObject.SetActive(true);

                // setJJTPDialog reads currentGestPhase, so a JJ row button must have set it before
                // this case can run.
                setJJTPDialog();
                break;
            default:
                expDialog.SetActive(false);
                jjLevupDialog.SetActive(false);
                jjDialog.SetActive(false);

                mask.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Switches the visible tab and swaps the title sprite. The tab buttons restyle themselves
    /// before calling it, and an unchanged view returns at once.
    /// </summary>
    private void setNode(E_NODE_VIEW node)
    {
        if (currentView == node)
            return;

        currentView = node;

        switch (currentView)
        {
            case E_NODE_VIEW.E_NODE_VIEW_SX:
                sxObj.gameObject.SetActive(true);
                xsObj.gameObject.SetActive(false);
                jjObj.gameObject.SetActive(false);
                // The title sprite is looked up by name through LoadMgr each time the view
                // changes.
                titleName.sprite = LoadMgr.GetInstance().GetSprite("font_shuxing");
                break;
            case E_NODE_VIEW.E_NODE_VIEW_JJ:
                sxObj.gameObject.SetActive(false);
                xsObj.gameObject.SetActive(false);
                jjObj.gameObject.SetActive(true);
                titleName.sprite = LoadMgr.GetInstance().GetSprite("font_jingjie");
                break;
            case E_NODE_VIEW.E_NODE_VIEW_XS:
                sxObj.gameObject.SetActive(false);
                xsObj.gameObject.SetActive(true);
                jjObj.gameObject.SetActive(false);
                titleName.sprite = LoadMgr.GetInstance().GetSprite("font_xisui");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fills one XS row for the stat given by type (one of the four PropTag XISUI_COUNT values) and
    /// rebinds its upgrade button. The first call comes from loadGameObject, and receiveHandle
    /// calls it again for the one row named by a XiSui reply.
    /// </summary>
    private void setXSNode(GameObject o, int type)
    {
        // Reads the hero list cached in NetDataMgr, so a call made after a server reply shows the
        // updated count. Only HeroList[0] is used.
        Pb.GS2CHeroListMsg Data = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        Pb.HeroInfoMsg heroMsg = Data.HeroList[0];

        Image icon = o.transform.Find("Image").GetComponent<Image>();
        Text name = o.transform.Find("Text (1)").GetComponent<Text>();
        Text attri = o.transform.Find("Text (2)").GetComponent<Text>();
        Text num = o.transform.Find("Text").GetComponent<Text>();
        Button upBtn = o.transform.Find("Button").GetComponent<Button>();
        // tCount is captured by the button listener below, so the listener compares against the
        // count at fill time, and each refill rebinds it with the new count.
        int tCount = 0;

        int tTotal = HeroMgr.getInstance().TotalXSCount;
        int nextAttri = 0;

        switch (type)
        {
            // Config rows form four consecutive blocks of tTotal rows, in the order of these four
            // cases, and the row for the next step is block offset + tCount + 1. For example, with
            // tTotal 20 the first case at count 0 reads row 1.
            case (int)PropTag.PROP_HERO_LIDAO_XISUI_COUNT:
                tCount = heroMsg.LiDaoXiSuiCount;
                // A count below zero or at the total leaves nextAttri at 0, which the text below
                // shows as the fixed full label.
                if (tCount >= 0 && tCount < tTotal)
                {
                    nextAttri = DataConfigInst.Cfg.GetHeroXiSuiByID(tCount + 1, null).AttrValue;
                }
                else if (tCount >= HeroMgr.getInstance().TotalXSCount)
                {
                    nextAttri = 0;
                }
                break;
            case (int)PropTag.PROP_HERO_NEIJING_XISUI_COUNT:
                tCount = heroMsg.NeiJingXiSuiCount;
                if (tCount >= 0 && tCount < tTotal)
                {
                    // Second block. For example, with tTotal 20 and a count of 5 it reads row 20 +
                    // 5 + 1 = 26.
                    nextAttri = DataConfigInst.Cfg.GetHeroXiSuiByID(tTotal + tCount + 1, null).AttrValue;
                }
                else if (tCount >= HeroMgr.getInstance().TotalXSCount)
                {
                    nextAttri = 0;
                }
                break;
            case (int)PropTag.PROP_HERO_GENGU_XISUI_COUNT:
                tCount = heroMsg.GenGuXiSuiCount;
                if (tCount >= 0 && tCount < tTotal)
                {
                    // Third block. For example, with tTotal 20 and a count of 5 it reads row 40 +
                    // 5 + 1 = 46.
                    nextAttri = DataConfigInst.Cfg.GetHeroXiSuiByID(2 * tTotal + tCount + 1, null).AttrValue;
                }
                else if (tCount >= HeroMgr.getInstance().TotalXSCount)
                {
                    nextAttri = 0;
                }
                break;
            case (int)PropTag.PROP_HERO_SHENFA_XISUI_COUNT:
                tCount = heroMsg.ShenFaXiSuiCount;
                if (tCount >= 0 && tCount < tTotal)
                {
                    // Fourth block. For example, with tTotal 20 and a count of 5 it reads row 60 +
                    // 5 + 1 = 66.
                    nextAttri = DataConfigInst.Cfg.GetHeroXiSuiByID(3 * tTotal + tCount + 1, null).AttrValue;
                }
                else if (tCount >= HeroMgr.getInstance().TotalXSCount)
                {
                    nextAttri = 0;
                }
                break;
        }

        // Shows the count as tCount/tTotal, for example 5/20.
        name.text = string.Format("洗髓次数: {0}/{1}", tCount, tTotal);
        // A positive next value shows the stat name from EquipmentUI.getAttri plus "+value". A
        // value of zero or less shows the fixed full label.
        if (nextAttri > 0)
        {
            attri.text = EquipmentUI.getAttri((PropTag)type) + "+" + nextAttri;
        }
        else
        {
            attri.text = "已经升满";
        }

        // Copies type into a local that the closure captures, and the closure sends it to the
        // server as the stat id.
        int tMinCount = type;
        // Clearing first keeps each refill to one listener instead of adding another request per
        // refill.
        upBtn.onClick.RemoveAllListeners();
        upBtn.onClick.AddListener(() =>
        {
            // Compares the captured count with the current total, and at or above it shows a tip
            // instead of sending.
            if(tCount >= HeroMgr.getInstance().TotalXSCount)
            {
                UIMgr.GetInstance().ShowTip("已满");
                return;
            }

            // Re-reads the cached hero list at click time to get the hero ID sent with the
            // request.
            Pb.GS2CHeroListMsg msg = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
            NetSendMgr.getInstance().C2GSReqPlayerXiSuiMsg(tMinCount, msg.HeroList[0].ID);
        });
    }

    /// <summary>
    /// Maps GestType 1 to 9 to its display name and returns an empty string for any other value.
    /// Both JJ dialogs and setJJ use it in the "name + level" heading.
    /// </summary>
    private string getJJName(int type)
    {
        switch (type)
        {
            case 1:
                return "刀法";
            case 2:
                return "剑法";
            case 3:
                return "拳法";
            case 4:
                return "腿法";
            case 5:
                return "掌法";
            case 6:
                return "指法";
            case 7:
                return "棍法";
            case 8:
                return "枪法";
            case 9:
                return "暗器";
        }

        return string.Empty;
    }
    /// <summary>
    /// Picks a text color by BreakCount. 0 is grey (219,219,219), 1–2 is (71,229,90), 3–5 is
    /// (0,235,235), 6–8 is (255,53,224) and 9 is (255,160,30). Any other value, including
    /// negatives, falls back to grey.
    /// </summary>
    private Color GestPhaseColor(int lev)
    {
        if (lev == 0)
            return new Color(219f / 255, 219f / 255, 219f / 255);
        else if (lev > 0 && lev < 3)
        {
            return new Color(71f / 255, 229f / 255, 90f / 255);
        }
        else if (lev > 2 && lev < 6)
        {
            return new Color(0f / 255, 235f / 255, 235f / 255);
        }
        else if (lev > 5 && lev < 9)
        {
            return new Color(255f / 255, 53f / 255, 224f / 255);
        }
        else if (lev == 9)
        {
            return new Color(255f / 255, 160f / 255, 30f / 255);
        }
        else
            return new Color(219f / 255, 219f / 255, 219f / 255);
    }
    /// <summary>
    /// The JJ entry whose row button was clicked last. setJJLevupDialog, setJJTPDialog and
    /// refreshJJMsg read it without a null check, so a row button must have set it before any of
    /// them runs.
    /// </summary>
    private Pb.GestPhaseMsg currentGestPhase;

    /// <summary>
    /// Fills the phase-break dialog for currentGestPhase. It shows the current and next phase
    /// titles, their colors and level caps, and the item count needed, and it binds the break
    /// button.
    /// </summary>
    private void setJJTPDialog()
    {
        Text lev1Text = jjDialog.transform.Find("Text/Image1/Text").GetComponent<Text>();
        Text lev2Text = jjDialog.transform.Find("Text/Image1 (1)/Text").GetComponent<Text>();

        Pb.GS2CHeroListMsg Data = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);

        // Makes sure HeroMgr holds a HeroInfo for the first hero's TypeID. It creates one and
        // calls SetAttr only when it is missing, the same step setAttri takes.
        if (Data != null && Data.HeroList.Count > 0)
        {
            if (HeroMgr.getInstance().GetHero(Data.HeroList[0].TypeID) == null)
            {
                HeroMgr.getInstance().AddHero(Data.HeroList[0].TypeID);
                HeroMgr.getInstance().GetHero(Data.HeroList[0].TypeID).SetAttr();
            }

        }
        HeroInfo heroInfo = HeroMgr.getInstance().GetHero(Data.HeroList[0].TypeID);

        Pb.GestPhaseMsg GestPhase = currentGestPhase;

        // Phase rows hold 9 per GestType, so the id is BreakCount + (GestType - 1) * 9. For
        // example, GestType 2 at BreakCount 3 gives current row 12 and next row 13. At BreakCount
        // 0 the current id points into the previous type's block or to 0, and the code below does
        // not use that row's title or cap.
        GestPhaseDefine lVDefine1 = cfg.DataConfigInst.Cfg.GetGestPhaseByID(GestPhase.BreakCount + ((currentGestPhase.GestType - 1) * 9), null);
        GestPhaseDefine lVDefine2 = DataConfigInst.Cfg.GetGestPhaseByID(currentGestPhase.BreakCount + 1 + ((currentGestPhase.GestType - 1) * 9), null);

        // BreakCount 0 shows the fixed label in place of a config title.
        if (GestPhase.BreakCount == 0)
        {
            lev1Text.text = "不入流";
        }
        else
        {
            lev1Text.text = lVDefine1.Title;
        }

        // The next phase uses the color for BreakCount + 1. For example, going from 2 to 3 shows
        // the (71,229,90) color moving to (0,235,235).
        lev1Text.color = GestPhaseColor(GestPhase.BreakCount);
        lev2Text.color = GestPhaseColor(GestPhase.BreakCount + 1);

        lev2Text.text = lVDefine2.Title;

        // If the current row's ID is a multiple of 9 (for example, type 2 at BreakCount 9 gives
        // 18), this is the last phase of the type. The next-phase title, the arrow image and the
        // button group are then hidden, and any other case shows them again.
        if (GestPhase.BreakCount != 0 && lVDefine1.ID % 9 == 0)
        {
            lev2Text.gameObject.transform.parent.gameObject.SetActive(false);
            jjDialog.transform.Find("Text/Image").gameObject.SetActive(false);
            jjDialog.transform.Find("GameObject (1)").gameObject.SetActive(false);
        }
        else
        {
            lev2Text.gameObject.transform.parent.gameObject.SetActive(true);
            jjDialog.transform.Find("Text/Image").gameObject.SetActive(true);
            jjDialog.transform.Find("GameObject (1)").gameObject.SetActive(true);
        }

        Text attriName1Text = jjDialog.transform.Find("Image/GameObject/Text").GetComponent<Text>();
        Text attriVal1Text = jjDialog.transform.Find("Image/GameObject/Text (1)").GetComponent<Text>();
        Text attriNextVal1Text = jjDialog.transform.Find("Image/GameObject/Text (2)").GetComponent<Text>();

        Text attriName2Text = jjDialog.transform.Find("Image/GameObject (1)/Text").GetComponent<Text>();
        Text attriVal2Text = jjDialog.transform.Find("Image/GameObject (1)/Text (1)").GetComponent<Text>();
        Text attriNextVal2Text = jjDialog.transform.Find("Image/GameObject (1)/Text (2)").GetComponent<Text>();

        Text attriName3Text = jjDialog.transform.Find("Image/GameObject (2)/Text").GetComponent<Text>();
        Text attriVal3Text = jjDialog.transform.Find("Image/GameObject (2)/Text (1)").GetComponent<Text>();
        Text attriNextVal3Text = jjDialog.transform.Find("Image/GameObject (2)/Text (2)").GetComponent<Text>();

        Text attriName4Text = jjDialog.transform.Find("Image/GameObject (3)/Text").GetComponent<Text>();
        Text attriVal4Text = jjDialog.transform.Find("Image/GameObject (3)/Text (1)").GetComponent<Text>();
        Text attriNextVal4Text = jjDialog.transform.Find("Image/GameObject (3)/Text (2)").GetComponent<Text>();
        // Row 1 compares the level cap now with the cap after the break. The other three attribute
        // rows are looked up but not written here.
        if (GestPhase.BreakCount == 0)
        {
            attriName1Text.text = string.Format("{0}等级上限", getJJName(currentGestPhase.GestType));
            // At BreakCount 0 there is no current row, so the current cap shows the fixed value
            // 10.
            attriVal1Text.text = 10 + string.Empty;
            attriNextVal1Text.text = lVDefine2.MaxGestLev + string.Empty;
        }
        else
        {
            attriName1Text.text = string.Format("{0}等级上限", getJJName(currentGestPhase.GestType));
            attriVal1Text.text = lVDefine1.MaxGestLev + string.Empty;
            attriNextVal1Text.text = lVDefine2.MaxGestLev + string.Empty;
        }

        Text iamge1Text = jjDialog.transform.Find("GameObject (1)/Image/Text").GetComponent<Text>();
        // The item count shown is the one the next phase row needs.
        iamge1Text.text = lVDefine2.NeedItemCount + string.Empty;

        Button jptBtn = jjDialog.transform.Find("GameObject (1)/Button").GetComponent<Button>();
        jptBtn.onClick.RemoveAllListeners();
        // The listener reads currentGestPhase when clicked, not when bound, and sends that entry's
        // GestType with the first hero's ID captured from Data.
        jptBtn.onClick.AddListener(() =>
        {
            NetSendMgr.getInstance().C2GSUpGestPhaseMsg(currentGestPhase.GestType, Data.HeroList[0].ID);
        });
    }
    /// <summary>
    /// Fills the level-up dialog for currentGestPhase: the name and level heading, the phase title
    /// and color, an experience bar, and the costs of one and ten level-ups. It returns early if
    /// the first hero is null.
    /// </summary>
    private void setJJLevupDialog()
    {
        Pb.GS2CHeroListMsg Data = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        Pb.HeroInfoMsg heroMsg = Data.HeroList[0];

        if (heroMsg == null)
        {
            return;
        }

        Text nameText = jjLevupDialog.transform.Find("Image/Text").GetComponent<Text>();
        // For example, GestType 2 at Lev 15 shows getJJName(2) followed by 15 and the level
        // suffix.
        nameText.text = string.Format("{0}{1}级", getJJName(currentGestPhase.GestType), currentGestPhase.Lev);

        Text nameTitle = jjLevupDialog.transform.Find("Image/Image/Text").GetComponent<Text>();
        if (currentGestPhase.BreakCount == 0)
        {
            nameTitle.text = "不入流";
        }
        else
        {
            GestPhaseDefine lVDefine1 = DataConfigInst.Cfg.GetGestPhaseByID(currentGestPhase.BreakCount + ((currentGestPhase.GestType - 1) * 9), null);
            nameTitle.text = lVDefine1.Title;
        }
        nameTitle.color = GestPhaseColor(currentGestPhase.BreakCount);

        // Level rows are keyed GestType * 100 + Lev. For example, type 3 at level 25 reads row
        // 325.
        GestPhaseLevDefine gestPhaseLevDefine = DataConfigInst.Cfg.GetGestPhaseLevByID(currentGestPhase.GestType * 100 + currentGestPhase.Lev, null);

        // A missing level row falls back to a cap of 100 and blank cost labels.
        float valueMax = 100;
        if (gestPhaseLevDefine != null)
        {
            valueMax = gestPhaseLevDefine.NeedLingWu;
        }

        RectTransform imageTransform = jjLevupDialog.transform.Find("Image (1)/Image").GetComponent<RectTransform>();
        RectTransform bg = jjLevupDialog.transform.Find("Image (1)").GetComponent<RectTransform>();

        // The bar width is the background width times Exp / NeedLingWu, clamped at 1. For example,
        // Exp 30 against 120 fills a quarter of a 200-wide background, which is 50.
        float per = currentGestPhase.Exp / valueMax;
        if (per > 1.0f)
            per = 1.0f;
        imageTransform.sizeDelta = new Vector2(bg.rect.width * per, bg.rect.height);

        Text textTitle = jjLevupDialog.transform.Find("Image (1)/Text").GetComponent<Text>();
        textTitle.text = currentGestPhase.Exp + "/" + valueMax;


        Text text1Title = jjLevupDialog.transform.Find("GameObject (1)/GameObject/Image/Text").GetComponent<Text>();
        // The second label shows ten times the single cost. For example, a single cost of 5 shows
        // 5 and 50, matching the two buttons' counts of 1 and 10.
        text1Title.text = gestPhaseLevDefine != null ? gestPhaseLevDefine.OnceCostLingWu + string.Empty : string.Empty;

        Text text2Title = jjLevupDialog.transform.Find("GameObject (1)/GameObject (1)/Image/Text").GetComponent<Text>();
        text2Title.text = gestPhaseLevDefine != null ? (gestPhaseLevDefine.OnceCostLingWu * 10) + string.Empty : string.Empty;

        Button levup1Btn = jjLevupDialog.transform.Find("GameObject (1)/GameObject/Button").GetComponent<Button>();
        Button levup10Btn = jjLevupDialog.transform.Find("GameObject (1)/GameObject (1)/Button").GetComponent<Button>();

        levup1Btn.onClick.RemoveAllListeners();
        // Both listeners capture heroMsg from this fill and read currentGestPhase.GestType when
        // clicked. The last argument is the number of level-ups requested.
        levup1Btn.onClick.AddListener(() =>
        {
            NetSendMgr.getInstance().C2GSUpGestPhaseLevMsg(heroMsg.ID, currentGestPhase.GestType, 1);
        });

        levup10Btn.onClick.RemoveAllListeners();
        levup10Btn.onClick.AddListener(() =>
        {
            NetSendMgr.getInstance().C2GSUpGestPhaseLevMsg(heroMsg.ID, currentGestPhase.GestType, 10);
        });
    }

    /// <summary>
    /// Fills one JJ row from the first hero's entry whose GestType equals type: its title, color,
    /// heading and experience bar. It then binds the row button to open the matching dialog, and
    /// refreshJJMsg calls it again for the changed type after a server reply.
    /// </summary>
    private void setJJ(GameObject o, int type)
    {
        Text nameText = o.transform.Find("Text").GetComponent<Text>();
        Text nameTitle = o.transform.Find("Image/Text").GetComponent<Text>();
        Image Image1 = o.transform.Find("Image (1)").GetComponent<Image>();
        Button Button_Start = o.transform.Find("Button").GetComponent<Button>();

        Pb.GS2CHeroListMsg Data = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        Pb.HeroInfoMsg heroMsg = Data.HeroList[0];
        if (heroMsg == null)
        {
            return;
        }

        Pb.GestPhaseMsg GestPhase = null;
        // Takes the first entry with a matching type and stops there. If no entry matches, the row
        // keeps its old text.
        for (int i = 0; i < heroMsg.GestPhaseList.Count; i++)
        {

            if (heroMsg.GestPhaseList[i].GestType == type)
            {
                GestPhase = heroMsg.GestPhaseList[i];
                if (heroMsg.GestPhaseList[i].BreakCount == 0)
                    nameTitle.text = "不入流";
                else
                {
                    // Uses the same 9-per-type phase id as the dialogs. For example, type 9 at
                    // BreakCount 1 reads row 73.
                    GestPhaseDefine lVDefine = DataConfigInst.Cfg.GetGestPhaseByID(heroMsg.GestPhaseList[i].BreakCount + ((type - 1) * 9), null);
                    nameTitle.text = lVDefine.Title;
                }

                nameTitle.color = GestPhaseColor(heroMsg.GestPhaseList[i].BreakCount);

                // Same GestType * 100 + Lev key and 100 fallback as setJJLevupDialog.
                GestPhaseLevDefine gestPhaseLevDefine = DataConfigInst.Cfg.GetGestPhaseLevByID(heroMsg.GestPhaseList[i].GestType * 100 + heroMsg.GestPhaseList[i].Lev, null);

                nameText.text = string.Format("{0}{1}级", getJJName(GestPhase.GestType), GestPhase.Lev);

                float valueMax = 100;
                if (gestPhaseLevDefine != null)
                {
                    valueMax = gestPhaseLevDefine.NeedLingWu;
                }

                RectTransform imageTransform = Image1.transform.Find("Image").GetComponent<RectTransform>();
                RectTransform bg = Image1.GetComponent<RectTransform>();

                // Same clamped fill ratio as the dialog bar, measured against Image (1) as the
                // background.
                float per = heroMsg.GestPhaseList[i].Exp / valueMax;
                if (per > 1.0f)
                    per = 1.0f;
                imageTransform.sizeDelta = new Vector2(bg.rect.width * per, bg.rect.height);

                Text textTitle = Image1.transform.Find("Text").GetComponent<Text>();
                textTitle.text = heroMsg.GestPhaseList[i].Exp + "/" + valueMax;

                break;
            }
        }

        // Clearing runs before the null check, so a type with no entry leaves its button with no
        // listener.
        Button_Start.onClick.RemoveAllListeners();
        int tType = type;

        if (GestPhase == null)
            return;

        // The level is captured when filled, while BreakCount is read from the entry when clicked.
        int lev = GestPhase.Lev;
        Button_Start.onClick.AddListener(() =>
        {
            currentGestPhase = GestPhase;
            // A level of at least (BreakCount + 1) * 10 needs a break first. For example, Lev 20
            // at BreakCount 1 gives 2 > 1 and opens the break dialog, while Lev 19 gives 1 and
            // opens the level-up dialog.
            if (lev / 10 > currentGestPhase.BreakCount)
                setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJTP_DIALOG);
            else
                setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJLEVUP_DIALOG);
        });
    }

    /// <summary>
    /// Callback given to every equipment slot through setHandle. It receives the clicked slot and
    /// calls setChoose(false) on it.
    /// </summary>
    private void heroEquipBtnHandle(EquipmentBtn ebtn)
    {
        ebtn.setChoose(false);
    }

    /// <summary>
    /// Rebuilds the ten equipment slots. It first clears every slot to null so removed items
    /// disappear, then places each equipped item of the first hero by EquipPos. It does nothing if
    /// no hero list is cached.
    /// </summary>
    public void refreshZBHero()
    {
        Pb.GS2CHeroListMsg msg = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);

        if (msg == null)
            return;

        for (int i = 0; i < roleEqumentBtn.Length; i++)
        {
            roleEqumentBtn[i].setRoleMsg(null);
        }

        for (int i = 0; i < msg.HeroList[0].EquipList.Count; i++)
        {
            // EquipPos is 1-based. For example, EquipPos 3 goes to slot index 2, so positions must
            // stay in 1 to 10 to fit the array.
            roleEqumentBtn[msg.HeroList[0].EquipList[i].EquipPos - 1].setRoleMsg(msg.HeroList[0].EquipList[i]);
        }
    }

    /// <summary>
    /// Runs once from OnAwake. It finds every widget by path, adds all button listeners and
    /// performs the first fill. A fill call such as setAttri, setJJ or setXSNode must come after
    /// the Find calls for the fields it uses.
    /// </summary>
    private void loadGameObject()
    {
        sxBtn = this.transform.Find("Image (1)/Button").gameObject.GetComponent<Button>();
        jjBtn = this.transform.Find("Image (1)/Button (1)").gameObject.GetComponent<Button>();
        xsBtn = this.transform.Find("Image (1)/Button (2)").gameObject.GetComponent<Button>();

        // Children are named Button1 to Button10, and each is stored at its name's number minus
        // one.
        for (int i = 1; i <= 10; i++)
        {
            roleEqumentBtn[i - 1] = this.transform.Find("GameObject/Button" + i).gameObject.GetComponent<EquipmentBtn>();
            roleEqumentBtn[i - 1].setHandle(heroEquipBtnHandle);
        }

        backBtn = this.transform.Find("Image/Button").gameObject.GetComponent<Button>();
        titleName = this.transform.Find("Image/Image").gameObject.GetComponent<Image>();
        // Matches the initial SX view, because setNode does not run until a tab is clicked.
        titleName.sprite = LoadMgr.GetInstance().GetSprite("font_shuxing");
        // Hides this view through UIMgr and opens the main view through GameMainManager's
        // uiManager.
        backBtn.onClick.AddListener(delegate ()
        {
            UIMgr.GetInstance().HideView<RoleUI>();
            pellanix.Singleton<GameMainManager>.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIMainView);
        });
        // Each tab handler gives its own button the selected sprite and text color (1, 0.972,
        // 0.8235), gives the other two the unselected sprite and color (86,69,62), and then calls
        // setNode.
        sxBtn.onClick.AddListener(delegate ()
        {
            sxBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_xuanzhong");
            jjBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_weixuanzhong");
            xsBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_weixuanzhong");

            // All three buttons are resized to their new sprite's texture rect, because the
            // selected and unselected sprites may differ in size.
            sxBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(sxBtn.transform.GetComponent<Image>().sprite.textureRect.width, sxBtn.transform.GetComponent<Image>().sprite.textureRect.height);
            jjBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(jjBtn.transform.GetComponent<Image>().sprite.textureRect.width, jjBtn.transform.GetComponent<Image>().sprite.textureRect.height);
            xsBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(xsBtn.transform.GetComponent<Image>().sprite.textureRect.width, xsBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            sxBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 0.972f, 0.8235f);
            xsBtn.transform.Find("Text").GetComponent<Text>().color = new Color(86 / 255.0f, 69 / 255.0f, 62 / 255.0f);
            jjBtn.transform.Find("Text").GetComponent<Text>().color = new Color(86 / 255.0f, 69 / 255.0f, 62 / 255.0f);
            setNode(E_NODE_VIEW.E_NODE_VIEW_SX);
        });
        jjBtn.onClick.AddListener(delegate ()
        {
            jjBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_xuanzhong");
            sxBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_weixuanzhong");
            xsBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_weixuanzhong");

            sxBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(sxBtn.transform.GetComponent<Image>().sprite.textureRect.width, sxBtn.transform.GetComponent<Image>().sprite.textureRect.height);
            jjBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(jjBtn.transform.GetComponent<Image>().sprite.textureRect.width, jjBtn.transform.GetComponent<Image>().sprite.textureRect.height);
            xsBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(xsBtn.transform.GetComponent<Image>().sprite.textureRect.width, xsBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            jjBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 0.972f, 0.8235f);
            xsBtn.transform.Find("Text").GetComponent<Text>().color = new Color(86 / 255.0f, 69 / 255.0f, 62 / 255.0f);
            sxBtn.transform.Find("Text").GetComponent<Text>().color = new Color(86 / 255.0f, 69 / 255.0f, 62 / 255.0f);
            setNode(E_NODE_VIEW.E_NODE_VIEW_JJ);
        });
        xsBtn.onClick.AddListener(delegate ()
        {
            xsBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_xuanzhong");
            jjBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_weixuanzhong");
            sxBtn.transform.GetComponent<Image>().sprite = LoadMgr.GetInstance().GetSprite("but_zuo_weixuanzhong");

            sxBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(sxBtn.transform.GetComponent<Image>().sprite.textureRect.width, sxBtn.transform.GetComponent<Image>().sprite.textureRect.height);
            jjBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(jjBtn.transform.GetComponent<Image>().sprite.textureRect.width, jjBtn.transform.GetComponent<Image>().sprite.textureRect.height);
            xsBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(xsBtn.transform.GetComponent<Image>().sprite.textureRect.width, xsBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            xsBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 0.972f, 0.8235f);
            sxBtn.transform.Find("Text").GetComponent<Text>().color = new Color(86 / 255.0f, 69 / 255.0f, 62 / 255.0f);
            jjBtn.transform.Find("Text").GetComponent<Text>().color = new Color(86 / 255.0f, 69 / 255.0f, 62 / 255.0f);
            setNode(E_NODE_VIEW.E_NODE_VIEW_XS);
        });

        sxObj = this.transform.Find("Image (3)/GameObject (1)").gameObject;
        xsObj = this.transform.Find("Image (3)/GameObject (2)").gameObject;
        jjObj = this.transform.Find("Image (3)/GameObject").gameObject;

        sxQX = sxObj.transform.Find("Image (4)/GameObject (1)/GameObject/Text1").GetComponent<Text>();
        sxZQ = sxObj.transform.Find("Image (4)/GameObject (1)/GameObject (1)/Text1").GetComponent<Text>();
        sxJYImage = sxObj.transform.Find("Image (4)/GameObject/Image").GetComponent<Image>();
        sxJYBtn = sxObj.transform.Find("Image (4)/GameObject/Button").GetComponent<Button>();

        sxLD = sxObj.transform.Find("Image (5)/GameObject/Text1").GetComponent<Text>();
        sxJG = sxObj.transform.Find("Image (5)/GameObject/Text2").GetComponent<Text>();
        sxNJ = sxObj.transform.Find("Image (5)/GameObject (1)/Text1").GetComponent<Text>();
        sxSF = sxObj.transform.Find("Image (5)/GameObject (1)/Text2").GetComponent<Text>();

        sxWG = sxObj.transform.Find("Image (6)/GameObject/Text1").GetComponent<Text>();
        sxWF = sxObj.transform.Find("Image (6)/GameObject/Text2").GetComponent<Text>();
        sxMZ = sxObj.transform.Find("Image (6)/GameObject/Text3").GetComponent<Text>();
        sxBJ = sxObj.transform.Find("Image (6)/GameObject/Text4").GetComponent<Text>();
        sxRX = sxObj.transform.Find("Image (6)/GameObject/Text5").GetComponent<Text>();
        sxNG = sxObj.transform.Find("Image (6)/GameObject (1)/Text1").GetComponent<Text>();
        sxNF = sxObj.transform.Find("Image (6)/GameObject (1)/Text2").GetComponent<Text>();
        sxSB = sxObj.transform.Find("Image (6)/GameObject (1)/Text3").GetComponent<Text>();
        sxBS = sxObj.transform.Find("Image (6)/GameObject (1)/Text4").GetComponent<Text>();

        sxGD = sxObj.transform.Find("Image (7)/GameObject/Text1").GetComponent<Text>();
        sxHJ = sxObj.transform.Find("Image (7)/GameObject (1)/Text1").GetComponent<Text>();
        sxZJ = sxObj.transform.Find("Image (7)/GameObject/Text2").GetComponent<Text>();

        // Must follow the Find calls for the sx text fields and sxJYImage, which it writes through
        // setAttriText and setExp.
        setAttri();

        //武功
        jjDFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject").gameObject;
        jjJFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (1)").gameObject;
        jjGFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (2)").gameObject;
        jjQFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (3)").gameObject;
        jjQuanFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (4)").gameObject;
        jjZFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (5)").gameObject;
        jjZhiFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (6)").gameObject;
        jjTFObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (7)").gameObject;
        jjAQObj = jjObj.transform.Find("Scroll View/Viewport/Content/GameObject (8)").gameObject;

        // Type ids do not follow child order. For example, type 3 fills GameObject (4) and type 8
        // fills GameObject (3), and the switch in refreshJJMsg uses the same pairing.
        setJJ(jjDFObj, 1);
        setJJ(jjJFObj, 2);
        setJJ(jjGFObj, 7);
        setJJ(jjQuanFObj, 3);
        setJJ(jjQFObj, 8);
        setJJ(jjZFObj, 5);
        setJJ(jjZhiFObj, 6);
        setJJ(jjTFObj, 4);
        setJJ(jjAQObj, 9);

        //洗髓
        xsLDObj = xsObj.transform.Find("GameObject").gameObject;
        xsNJObj = xsObj.transform.Find("GameObject (1)").gameObject;
        xsJGObj = xsObj.transform.Find("GameObject (2)").gameObject;
        xsSFObj = xsObj.transform.Find("GameObject (3)").gameObject;

        // Each XS row is bound to its PropTag, and receiveHandle maps a XiSui reply back to the
        // same row object.
        setXSNode(xsLDObj, (int)PropTag.PROP_HERO_LIDAO_XISUI_COUNT);
        setXSNode(xsNJObj, (int)PropTag.PROP_HERO_NEIJING_XISUI_COUNT);
        setXSNode(xsJGObj, (int)PropTag.PROP_HERO_GENGU_XISUI_COUNT);
        setXSNode(xsSFObj, (int)PropTag.PROP_HERO_SHENFA_XISUI_COUNT);

        // GetComponent returns null when the mask object has no Button, and in that case one is
        // added so the listener below can attach.
        mask = this.transform.Find("mask").GetComponent<Button>();
        if (mask == null)
        {
            mask = this.transform.Find("mask").gameObject.AddComponent<Button>();
        }
        // Dialog objects are assigned after these listeners are added, but the listeners only run
        // on a later click, when the objects are set.
        mask.onClick.AddListener(()=> { setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE); });
        sxJYBtn.onClick.AddListener(() => { setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_EXP_DIALOG); });
        expDialog = this.transform.Find("GameObject1").gameObject;

        jjLevupDialog = this.transform.Find("GameObject1 (1)").gameObject;
        jjDialog = this.transform.Find("GameObject1 (2)").gameObject;


    }

    /// <summary>
    /// Writes "name:  value" with the label and value in two rich-text colors. A null Text, from a
    /// field that was never found, is skipped.
    /// </summary>
    private void setAttriText(string name, string Value, Text t)
    {
        if (t == null)
            return;

        t.text = string.Format("<color=#372823ff>{0}:  </color><color=#875032ff>{1}</color>", name, Value);
    }

    /// <summary>
    /// Refreshes every SX stat text and the experience bar from the HeroInfo for the first hero's
    /// TypeID. receiveHandle calls it after a phase break or XiSui reply so that changed stats
    /// show.
    /// </summary>
    private void setAttri()
    {
        Pb.GS2CHeroListMsg heroMsgs = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        if (heroMsgs != null && heroMsgs.HeroList.Count > 0)
        {
            // HeroMgr builds the HeroInfo only once per TypeID. Later calls reuse it and do not
            // call SetAttr again here.
            if (HeroMgr.getInstance().GetHero(heroMsgs.HeroList[0].TypeID) == null)
            {
                HeroMgr.getInstance().AddHero(heroMsgs.HeroList[0].TypeID);
                HeroMgr.getInstance().GetHero(heroMsgs.HeroList[0].TypeID).SetAttr();
            }
        }

        // The stat values come from HeroMgr's HeroInfo, while level and Exp come straight from the
        // cached message.
        HeroInfo msg = HeroMgr.getInstance().GetHero(heroMsgs.HeroList[0].TypeID);

        setAttriText("气血", msg.QiXue + string.Empty, sxQX);
        setAttriText("真气", msg.ZhenQi + string.Empty, sxZQ);

        setAttriText("力道", msg.LiDao + string.Empty, sxLD);
        setAttriText("内劲", msg.NeiJing + string.Empty, sxNJ);
        setAttriText("根骨", msg.GenGu + string.Empty, sxJG);
        setAttriText("身法", msg.ShenFa + string.Empty, sxSF);

        setAttriText("外功", msg.WaiGong + string.Empty, sxWG);
        setAttriText("内功", msg.NeiGong + string.Empty, sxNG);
        setAttriText("外防", msg.WaiFang + string.Empty, sxWF);
        setAttriText("内防", msg.NeiFang + string.Empty, sxNF);

        setAttriText("命中", msg.MingZhong + string.Empty, sxMZ);
        setAttriText("闪避", msg.ShanBi + string.Empty, sxSB);
        setAttriText("爆击", msg.BaoJi + string.Empty, sxBJ);
        setAttriText("爆伤", msg.BaoShang + string.Empty, sxBS);
        setAttriText("韧性", msg.RenXin + string.Empty, sxRX);

        setAttriText("格档", msg.GeDang + string.Empty, sxGD);
        setAttriText("招架", msg.ZhaoJia + string.Empty, sxZJ);
        setAttriText("化劲", msg.HuaJing + string.Empty, sxHJ);

        // The SX bar uses the hero's current Exp against the experience required for its current
        // level.
        setExp(heroMsgs.HeroList[0].Exp, heroMsgs.HeroList[0].Lev);
    }

    /// <summary>
    /// Draws an experience bar on sxJYImage by setting the inner image's width and writing
    /// "current/max" text.
    /// </summary>
    private void setExp(float current, int lev)
    {
        // Hero level rows are keyed by the level. A missing row falls back to a maximum of 100.
        HeroLevDefine heroLevDefine = cfg.DataConfigInst.Cfg.GetHeroLevByID(lev, null);

        float valueMax = 100;
        if (heroLevDefine != null)
        {
            valueMax = heroLevDefine.Exp;
        }

        RectTransform imageTransform = sxJYImage.transform.Find("Image").GetComponent<RectTransform>();
        RectTransform bg = sxJYImage.GetComponent<RectTransform>();

        // Clamped at 1 so the inner bar never outgrows its background. For example, 150/100 draws
        // full width.
        float per = (float)current / (float)valueMax;
        if (per > 1.0f)
            per = 1.0f;
        imageTransform.sizeDelta = new Vector2(bg.rect.width * per, bg.rect.height);

        Text textTitle = sxJYImage.transform.Find("Text").GetComponent<Text>();
        textTitle.text = current + "/" + valueMax;
    }

    /// <summary>
    /// Fills the experience dialog with "level + number" and the same clamped bar as setExp, read
    /// again from the cached first hero.
    /// </summary>
    private void setExpDialog()
    {
        Pb.GS2CHeroListMsg Data = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);

        Text title = expDialog.transform.Find("Text").GetComponent<Text>();
        title.text = "等级" + Data.HeroList[0].Lev;

        HeroLevDefine heroLevDefine = cfg.DataConfigInst.Cfg.GetHeroLevByID(Data.HeroList[0].Lev, null);

        float valueMax = 100;
        if (heroLevDefine != null)
        {
            valueMax = heroLevDefine.Exp;
        }

        RectTransform imageTransform = expDialog.transform.Find("Text/Image/Image").GetComponent<RectTransform>();
        RectTransform bg = expDialog.transform.Find("Text/Image").GetComponent<RectTransform>();

        float per = Data.HeroList[0].Exp / valueMax;
        if (per > 1.0f)
            per = 1.0f;
        imageTransform.sizeDelta = new Vector2(bg.rect.width * per, bg.rect.height);

        Text textTitle = expDialog.transform.Find("Text/Image/Text").GetComponent<Text>();
        textTitle.text = Data.HeroList[0].Exp + "/" + valueMax;
    }

    /// <summary>
    /// Runs after a JJ level-up or break reply. It moves between the two JJ dialogs when Lev / 10
    /// crosses BreakCount, redraws whichever one is open, and refills the row for
    /// currentGestPhase.GestType.
    /// </summary>
    private void refreshJJMsg()
    {
        // For example, reaching Lev 10 at BreakCount 0 switches the open level-up dialog to the
        // break dialog, and after the break raises BreakCount to 1 the break dialog switches back.
        if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJLEVUP_DIALOG)
        {
            if (currentGestPhase.Lev / 10 > currentGestPhase.BreakCount)
            {
                setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJTP_DIALOG);
            }
        }
        else if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJTP_DIALOG)
        {
            if (currentGestPhase.Lev / 10 <= currentGestPhase.BreakCount)
            {
                setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJLEVUP_DIALOG);
            }
        }

        // The open JJ dialog is always redrawn, including right after the switch above. With no JJ
        // dialog open, only the row is redrawn.
        if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJLEVUP_DIALOG)
        {
            setJJLevupDialog();
        }
        else if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_JJTP_DIALOG)
        {
            setJJTPDialog();
        }

        Pb.GS2CUpGestPhaseLevRetMsg msg = NetDataMgr.getInstance().getMsgData<Pb.GS2CUpGestPhaseLevRetMsg>(MsgDef.GS2CUpGestPhaseLevRetMsg_ID);

        // The type-to-row pairing matches loadGameObject, so the right list entry is redrawn.
        switch (currentGestPhase.GestType)
        {
            case 1:
                setJJ(jjDFObj, 1);
                break;
            case 2:
                setJJ(jjJFObj, 2);
                break;
            case 3:
                setJJ(jjQuanFObj, 3);
                break;
            case 4:
                setJJ(jjTFObj, 4);
                break;
            case 5:
                setJJ(jjZFObj, 5);
                break;
            case 6:
                setJJ(jjZhiFObj, 6);
                break;
            case 7:
                setJJ(jjGFObj, 7);
                break;
            case 8:
                setJJ(jjQFObj, 8);
                break;
            case 9:
                setJJ(jjAQObj, 9);
                break;
        }
    }

    /// <summary>
    /// Dispatches the server replies registered in OnEnter. A level-up reply redraws the JJ views,
    /// a break reply also re-reads the stats, and a XiSui reply redraws the one XS row it names
    /// before re-reading the stats. Any other id, including GS2CPlayerInfoMsg_ID, falls to default.
    /// </summary>
    public void receiveHandle(MsgDef md, object data)
    {
        switch (md)
        {
            case MsgDef.GS2CUpGestPhaseLevRetMsg_ID:
                refreshJJMsg();
                break;

            case MsgDef.GS2CUpGestPhaseRetMsg_ID:
                refreshJJMsg();
                // A break can change the hero's stats, so the SX texts are refilled after the JJ
                // redraw.
                setAttri();
                break;

            case MsgDef.GS2CReqPlayerXiSuiRetMsg_ID:
                // The XiSui reply's type is read from NetDataMgr's cache rather than from the data
                // argument.
                Pb.GS2CReqPlayerXiSuiRetMsg msg = NetDataMgr.getInstance().getMsgData<Pb.GS2CReqPlayerXiSuiRetMsg>(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID);
                switch (msg.XiSuiType)
                {
                    case (int)PropTag.PROP_HERO_LIDAO_XISUI_COUNT:
                        setXSNode(xsLDObj, (int)PropTag.PROP_HERO_LIDAO_XISUI_COUNT);
                        break;
                    case (int)PropTag.PROP_HERO_NEIJING_XISUI_COUNT:
                        setXSNode(xsNJObj, (int)PropTag.PROP_HERO_NEIJING_XISUI_COUNT);
                        break;
                    case (int)PropTag.PROP_HERO_GENGU_XISUI_COUNT:
                        setXSNode(xsJGObj, (int)PropTag.PROP_HERO_GENGU_XISUI_COUNT);
                        break;
                    case (int)PropTag.PROP_HERO_SHENFA_XISUI_COUNT:
                        setXSNode(xsSFObj, (int)PropTag.PROP_HERO_SHENFA_XISUI_COUNT);
                        break;
                }
                // Runs for every XiSui reply, even one whose type matches none of the four rows.
                setAttri();
                break;


            default:
                break;
        }
    }

    /// <summary>
    /// loadGameObject must run first because every later fill uses the widgets it finds. setAttri
    /// therefore runs twice on wake.
    /// </summary>
    protected override void OnAwake()
    {
        loadGameObject();
        setAttri();
        refreshZBHero();
    }

    /// <summary>
    /// Refreshes the stats and equipment each time the view is shown.
    /// </summary>
    public override void OnShow(object[] args)
    {
        setAttri();
        refreshZBHero();
    }


    /// <summary>
    /// Refreshes the stats and equipment, then subscribes receiveHandle to four message ids.
    /// </summary>
    protected override void OnEnter()
    {
        base.OnEnter();
        setAttri();

        refreshZBHero();

        // Each addHandle here has a matching removeHandle in OnExit, so replies reach this view
        // only between OnEnter and OnExit.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CPlayerInfoMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, receiveHandle);
    }

    /// <summary>
    /// Removes the same four subscriptions OnEnter added.
    /// </summary>
    protected override void OnExit()
    {
        base.OnExit();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CPlayerInfoMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, receiveHandle);

    }
}
