/*
 * Shows a single equipment item in a popup with three tab views: details (CD), attribute
 * re-rolling (XL) and star-stage upgrade (JJ). Awake finds every UI element by hierarchy path and
 * wires the buttons. After that, setMsg fills the header, stars, stage panel and attribute rows
 * from the item message and its config definition. Action buttons send requests through
 * NetSendMgr. Replies come back through the handlers registered in OnEnable, which read the stored
 * reply from NetDataMgr and redraw from the shared eMsg. Toggle state for re-rolling lives in
 * changeList, and unloadEquipID holds the item to swap out; both are read later by button
 * listeners, so setMsg must run before any button is pressed.
 */
using Pb;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using cfg;
public class EquipmentPopup : MonoBehaviour
{
    /// <summary>
    /// One value per tab button; setNode shows the matching child node and hides the others. CD is
    /// the view chosen on load and again on every setMsg.
    /// </summary>
    public enum E_NODE_VIEW
    {
        E_NODE_VIEW_CD,
        E_NODE_VIEW_XL,
        E_NODE_VIEW_JJ
    }

    //master node
    private EquipInfoMsg eMsg;
    private Button mCDBtn;
    private Button mXLBtn;
    private Button mJJBtn;
    private Image mIconBg;
    private GameObject mUsed;
    private Image mIcon;
    private Text mName;
    private Text mType;
    private Text mNeedLev;
    private Text mDurable;
    private Text mSex;
    private Text mClass;
    /// <summary>
    /// Twelve star slots, enough for the largest star cap of 12 that setStar derives for quality 5.
    /// </summary>
    private GameObject[] mStar = new GameObject[12];

    //cd node
    private GameObject cdNode;
    private GameObject xlNode;
    private GameObject jjNode;
    /// <summary>
    /// Repair confirmation panel, opened by the repair button and closed by its cancel button or by
    /// the repair reply handler.
    /// </summary>
    private GameObject dialogNode;
    private Image[] needDialogIconBG = new Image[2];
    private Image[] needDialogIcon = new Image[2];
    private Text[] needDialogValue = new Text[2];
    private Button dialogCancelBtn;
    private Button dialogOKBtn;
    private Text[] attriCDBasic = new Text[3];
    private Text[] attriCDValue = new Text[3];
    private Text[] attriCDAdd = new Text[4];
    /// <summary>
    /// Six rows for identified attributes; each is addressed by an attribute's AttrPos minus one.
    /// </summary>
    private Text[] attriCDHide = new Text[6];
    private Button cdRepairBtn;
    private Button cdOperatBtn;
    private Button cdJDBtn;

    //jj node
    private Text[] attriJJName = new Text[5];
    private Text[] attriJJValue = new Text[5];
    private Text[] attriJJaddValue = new Text[5];
    private Image[] needJJIconBG = new Image[2];
    private Image[] needJJIcon = new Image[2];
    private Text[] needJJValue = new Text[2];
    private Text currentJJLev;
    private Text nextJJLev;
    private Button jjBtn;

    //xl node
    private Image[] swapXLBG = new Image[6];
    private Image[] needXLBG = new Image[6];
    /// <summary>
    /// One toggle per attribute row in the re-roll view; each listener calls onXLChoose with its
    /// own row index and records the choice in changeList (1 = checked).
    /// </summary>
    private Toggle[] swapXL = new Toggle[6];
    private Text[] swapNoXL = new Text[6];
    private Text[] needXL = new Text[6];
    private Image[] needXLIconBG = new Image[2];
    private Image[] needXLIcon = new Image[2];
    private Text[] needXLValue = new Text[2];
    private Button xlBtn;
    private Button swapBtn;


    /// <summary>
    /// Records the last view passed to setNode; no other code shown here reads it.
    /// </summary>
    private E_NODE_VIEW currentView;

    //changelist
    private int[] changeList = new int[6];

    /// <summary>
    /// Order of this list is the order in which positive basic stats fill the three CD rows; stats
    /// whose base value is zero are skipped.
    /// </summary>
    private int[] basicAttriIndex = new int[]{
        (int)PropTag.PROP_QIXUE,
        (int)PropTag.PROP_ZHENQI,
        (int)PropTag.PROP_WAIGONG,
        (int)PropTag.PROP_NEIGONG,
        (int)PropTag.PROP_NEIFANG,
        (int)PropTag.PROP_WAIFANG,
        (int)PropTag.PROP_MINGZHONG,
        (int)PropTag.PROP_SHANBI,
        (int)PropTag.PROP_BAOJI,
        (int)PropTag.PROP_KANGBAO
    };

    /// <summary>
    /// Shared by the CD view and the JJ view; only entries whose base value is positive get a row,
    /// and in both views the rows fill in this order.
    /// </summary>
    private int[] addAttriIndex = new int[]{
        (int)PropTag.PROP_LIDAO,
        (int)PropTag.PROP_NEIJIN,
        (int)PropTag.PROP_GENGU,
        (int)PropTag.PROP_SHENFA
    };

    /// <summary>
    /// Set by setMsg from hero 0's equipment in the same slot, and left at 0 when that slot is
    /// empty.
    /// </summary>
    private int unloadEquipID; //装备后要脱掉的装备

    /// <summary>
    /// Unity runs Awake before the first OnEnable, so every UI reference is already bound when the
    /// network handlers are registered.
    /// </summary>
    private void Awake()
    {
        loadGameObject();
    }

    /// <summary>
    /// Draws the star row and the upgrade panel for a star count. It looks up the definition by
    /// TypeID and the upgrade cost by count + 1, i.e. the cost of the next star.
    /// </summary>
    private void setStar(int count)
    {
        EquipDefine define = DataConfigInst.Cfg.GetEquipByID(eMsg.TypeID);
        EquipStageCostDefine costDef = DataConfigInst.Cfg.GetEquipStageCostByID(count + 1);
        // Star cap by quality: 1→0, 2→3, 3→6, 4→9, 5→12; any other quality also gives 0.
        int notShow = 0;
        //装备突破星级差
        if (define.Qua == 1)
        {
            notShow = 0;
        }

        if (define.Qua == 2)
        {
            notShow = 3;
        }

        if (define.Qua == 3)
        {
            notShow = 6;
        }

        if (define.Qua == 4)
        {
            notShow = 9;
        }

        if (define.Qua == 5)
        {
            notShow = 12;
        }

        // Cost icons are shown only while the count is below the cap. For example, quality 2 at 3
        // stars hides them, and quality 1 always hides them.
        if (count >= notShow)
        {
            needJJIconBG[0].gameObject.SetActive(false);
            needJJIconBG[1].gameObject.SetActive(false);
        }
        else
        {
            needJJIconBG[0].gameObject.SetActive(true);
            needJJIconBG[1].gameObject.SetActive(true);
            needJJValue[0].text = costDef.Silver + "";
            needJJValue[1].text = costDef.ItemCount + "";
        }

        // Once i reaches notShow, notShow is raised by one, so i matches it again on every later
        // pass. Every slot from the cap onward is therefore hidden: with a cap of 3, slots 0–2
        // stay visible and slots 3–11 are hidden.
        for (int i = 0; i < mStar.Length; i++)
        {
            if (i == notShow)
            {
                mStar[i].gameObject.SetActive(false);
                notShow++;
            }
            else
            {
                mStar[i].gameObject.SetActive(true);
            }

            // The child "Image" is hidden on the first count slots and shown on the rest. With
            // count 2, slots 0 and 1 have it off.
            if (i < count)
            {
                mStar[i].transform.Find("Image").gameObject.SetActive(false);
            }
            else
            {
                mStar[i].transform.Find("Image").gameObject.SetActive(true);
            }

        }

        // Labels show the current star count and the next one, e.g. "2星" and "3星".
        currentJJLev.text = count + "星";
        nextJJLev.text = (count + 1) + "星";


        int realIndex = 0;
        // Clear all five rows first; the loop below turns on only as many as there are positive
        // add stats, so at most four.
        for (int i = 0; i < attriJJName.Length; i++)
        {
            attriJJName[i].gameObject.SetActive(false);
            attriJJValue[i].gameObject.SetActive(false);
            attriJJaddValue[i].gameObject.SetActive(false);
        }
        if (define != null)
        {
            for (int i = 0; i < addAttriIndex.Length; i++)
            {
                if (getBasicAttri(addAttriIndex[i], define) > 0)
                {
                    attriJJName[realIndex].gameObject.SetActive(true);
                    attriJJValue[realIndex].gameObject.SetActive(true);
                    attriJJaddValue[realIndex].gameObject.SetActive(true);
                    attriJJName[realIndex].text = EquipmentUI.getAttri((PropTag)addAttriIndex[i]);
                    attriJJValue[realIndex].text = EquipmentParse.getAttriStage(eMsg.StageLev, addAttriIndex[i], define) + "";
                    // The second column shows EquipmentParse's value for the next stage, followed
                    // by a green "+" with this class's own lookup of the next-stage entry from the
                    // definition's stage string.
                    attriJJaddValue[realIndex].text = EquipmentParse.getAttriStage(eMsg.StageLev + 1, addAttriIndex[i], define) + "   <color=#167600ff>+" + getAttriStage(eMsg.StageLev + 1, addAttriIndex[i], define) + "</color>";
                    realIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Maps a PropTag id to the definition's base value for that stat. Any id not listed returns 0,
    /// and callers treat 0 as "no such stat on this item".
    /// </summary>
    public int getBasicAttri(int id, EquipDefine def)
    {
        switch (id)
        {
            case (int)PropTag.PROP_QIXUE:
                {
                    return def.QiXue;
                }
            case (int)PropTag.PROP_ZHENQI:
                {
                    return def.ZhenQi;
                }

            case (int)PropTag.PROP_LIDAO:
                {
                    return def.LiDao;
                }

            case (int)PropTag.PROP_NEIJIN:
                {
                    return def.NeiJin;
                }
            case (int)PropTag.PROP_GENGU:
                {
                    return def.GenGu;
                }
            case (int)PropTag.PROP_SHENFA:
                {
                    return def.ShenFa;
                }
            case (int)PropTag.PROP_WAIGONG:
                {
                    return def.WaiGong;
                }
            case (int)PropTag.PROP_NEIGONG:
                {
                    return def.NeiGong;
                }
            case (int)PropTag.PROP_NEIFANG:
                {
                    return def.NeiFang;
                }
            case (int)PropTag.PROP_WAIFANG:
                {
                    return def.WaiFang;
                }
            case (int)PropTag.PROP_MINGZHONG:
                {
                    return def.MingZhong;
                }
            case (int)PropTag.PROP_SHANBI:
                {
                    return def.ShanBi;
                }
            case (int)PropTag.PROP_BAOJI:
                {
                    return def.BaoJi;
                }
            case (int)PropTag.PROP_KANGBAO:
                {
                    return def.KangBao;
                }

        }
        return 0;
    }

    /// <summary>
    /// Same mapping as getBasicAttri but for the Intensity fields; it covers only the ten basic
    /// stats, so the four add stats return 0.
    /// </summary>
    public int getBasicAttriIntensity(int id, EquipDefine def)
    {
        switch (id)
        {
            case (int)PropTag.PROP_QIXUE:
                {
                    return def.QiXueIntensity;
                }
            case (int)PropTag.PROP_ZHENQI:
                {
                    return def.ZhenQiIntensity;
                }
            case (int)PropTag.PROP_WAIGONG:
                {
                    return def.WaiGongIntensity;
                }
            case (int)PropTag.PROP_NEIGONG:
                {
                    return def.NeiGongIntensity;
                }
            case (int)PropTag.PROP_NEIFANG:
                {
                    return def.NeiFangIntensity;
                }
            case (int)PropTag.PROP_WAIFANG:
                {
                    return def.WaiFangIntensity;
                }
            case (int)PropTag.PROP_MINGZHONG:
                {
                    return def.MingZhongIntensity;
                }
            case (int)PropTag.PROP_SHANBI:
                {
                    return def.ShanBiIntensity;
                }
            case (int)PropTag.PROP_BAOJI:
                {
                    return def.BaoJiIntensity;
                }
            case (int)PropTag.PROP_KANGBAO:
                {
                    return def.KangBaoIntensity;
                }
        }
        return 0;
    }

    /// <summary>
    /// Reads the value for one stage level from an add stat's stage string made of "{level,value}"
    /// pairs. For example, "{1,5}{2,8}" with lev 2 returns 8, and lev 3 returns 0.
    /// </summary>
    public int getAttriStage(int lev, int id, EquipDefine def)
    {
        string str = string.Empty;
        // Only the four add stats have a stage string; any other id returns 0 straight away.
        switch (id)
        {
            case (int)PropTag.PROP_LIDAO:
                {
                    str = def.LiDaoStage;
                    break;
                }
            case (int)PropTag.PROP_NEIJIN:
                {
                    str = def.NeiJinStage;
                    break;
                }
            case (int)PropTag.PROP_GENGU:
                {
                    str = def.GenGuStage;
                    break;
                }
            case (int)PropTag.PROP_SHENFA:
                {
                    str = def.ShenFaStage;
                    break;
                }
            default:
                {
                    return 0;
                }
        }
        if (str != null && str != string.Empty && str != string.Empty)
        {
            // Each match is a braced pair of digit runs; the braces are stripped and the rest is
            // split on the comma into level and value.
            string attriPattern = @"\{\d+,\d+\}";
            MatchCollection attriMCollection = Regex.Matches(str, attriPattern);
            for (int i = 0; i < attriMCollection.Count; i++)
            {
                string temp = attriMCollection[i].ToString();
                temp = temp.Replace("{", string.Empty);
                temp = temp.Replace("}", string.Empty);
                string[] arr = temp.Split(',');
                // The first pair whose level equals lev wins; if none match, or the string is null
                // or empty, the method returns 0.
                if (int.Parse(arr[0]) == lev)
                {
                    return int.Parse(arr[1]);
                }
            }
        }
        return 0;
    }


    /// <summary>
    /// Entry point for showing an item. It resets unloadEquipID, chooses the operate-button sprite,
    /// then redraws the header, stars and all CD rows, and always opens on the CD view.
    /// </summary>
    public void setMsg(EquipInfoMsg msg)
    {
        this.unloadEquipID = 0;
        this.eMsg = msg;
        // A null message returns before any redraw, so the panel keeps showing the previous item's
        // data.
        if (this.eMsg == null)
        {
            return;
        }

        // When GetEquipListByID finds no entry for this ID, the item is treated as worn: the worn
        // marker is shown and the operate button gets the take-off sprite. The listener at the end
        // of loadGameObject branches on the same test.
        if (NetDataMgr.getInstance().GetEquipListByID(eMsg.ID) == null)
        {
            cdOperatBtn.transform.Find("Image").GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("font_xiexia");
            mUsed.gameObject.SetActive(true);
        }
        else
        {
            mUsed.gameObject.SetActive(false);
            GS2CHeroListMsg heroListMsg = NetDataMgr.getInstance().getMsgData<GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);

            // Looks for hero 0's equipment in the same slot as this item; the first match becomes
            // unloadEquipID and decides between the wear sprite (empty slot) and the replace
            // sprite.
            for (int i = 0; i < heroListMsg.HeroList[0].EquipList.Count; i++)
            {
                if (heroListMsg.HeroList[0].EquipList[i].EquipPos == eMsg.EquipPos)
                {
                    unloadEquipID = heroListMsg.HeroList[0].EquipList[i].ID;
                    break;
                }
            }
            if (unloadEquipID == 0)
            {
                cdOperatBtn.transform.Find("Image").GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("font_chuandai");
            }
            else
            {
                cdOperatBtn.transform.Find("Image").GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("font_tihuan");
            }
        }
        
        // Only the remainder after division by 100 is shown; for example, Dura 250 displays "耐久:
        // 50".
        mDurable.text = "耐久: " + msg.Dura % 100;
        setStar(msg.StageLev);
        setNode(E_NODE_VIEW.E_NODE_VIEW_CD);
        EquipDefine def = DataConfigInst.Cfg.GetEquipByID(eMsg.TypeID);
        if (def != null)
        {
            mName.text = def.Name;
            mType.text = EquipmentUI.getPosString(def.EquipType);
            mNeedLev.text = "穿戴等级: " + def.NeedLev;
            // NeedSex 1 selects the first label; any other value selects the second.
            mSex.text = "性别需求：" + (def.NeedSex == 1 ? "男" : "女");
            mClass.text = "门派需求: " + def.NeedMartial;


            for (int i = 0; i < attriCDHide.Length; i++)
            {
                attriCDHide[i].gameObject.SetActive(false);
            }
            // Shows as many identify rows as getAttriCount returns for the quality; that count
            // must not exceed the six rows in attriCDHide.
            int cNum = EquipmentUI.getAttriCount(eMsg.Qua);

            for (int i = 0; i < cNum; i++)
            {
                attriCDHide[i].gameObject.SetActive(true);
            }



            for (int i = 0; i < attriCDBasic.Length; i++)
            {
                attriCDBasic[i].gameObject.SetActive(false);
                attriCDValue[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < attriCDAdd.Length; i++)
            {
                attriCDAdd[i].gameObject.SetActive(false);
            }



            // Called before the loops below, which read EquipmentParse.GetAttri and
            // EquipmentParse.getAttriStage for this item.
            EquipmentParse.SetEquipmend(eMsg);

            int realIndex = 0;
            // Positive base stats fill rows in list order, and realIndex counts only the rows
            // used. There are three rows, so at most three of the ten stats can have a positive
            // base.
            for (int i = 0; i < basicAttriIndex.Length; i++)
            {
                if (getBasicAttri(basicAttriIndex[i], def) > 0)
                {
                    attriCDBasic[realIndex].gameObject.SetActive(true);
                    attriCDValue[realIndex].gameObject.SetActive(true);

                    attriCDBasic[realIndex].text = EquipmentUI.getAttri((PropTag)basicAttriIndex[i]) + "   <color=#167600ff>+" + EquipmentParse.GetAttri(basicAttriIndex[i]) + "</color>";
                    // The bracketed bonus is the total minus the base value. For example, GetAttri
                    // 120 with base 100 shows "+20".
                    attriCDValue[realIndex].text = "(强化   <color=#167600ff>+" + (EquipmentParse.GetAttri(basicAttriIndex[i])- getBasicAttri(basicAttriIndex[i],def)) + "</color>)";
                    realIndex++;
                }
            }

            realIndex = 0;
            // Add stats fill their own four rows in addAttriIndex order, each showing the value
            // for the current StageLev.
            for (int i = 0; i < addAttriIndex.Length; i++)
            {
                if (getBasicAttri(addAttriIndex[i], def) > 0)
                {
                    attriCDAdd[realIndex].gameObject.SetActive(true);
                    attriCDAdd[realIndex].text = EquipmentUI.getAttri((PropTag)addAttriIndex[i]) + "   <color=#167600ff>+" + EquipmentParse.getAttriStage(eMsg.StageLev, addAttriIndex[i], def) + "</color>";
                    realIndex++;
                }
            }
        }
        // Runs last so the identified-attribute rows and the re-roll rows match the item just set.
        setHideAttri();
    }

    /// <summary>
    /// Redraws the result column of the re-roll view. Each row starts as the placeholder; checked
    /// rows then copy their toggle label, and rows that got new values from the latest re-roll
    /// reply show those values.
    /// </summary>
    public void setToggleSelect()
    {
        if (eMsg.AttrList != null)
        {
            int count = EquipmentUI.getAttriCount(eMsg.Qua);
            for (int i = 0; i < count; i++)
            {
                needXLBG[i].gameObject.SetActive(true);
                needXL[i].text = "未洗练";
            }

            // getLockList yields the indices of checked toggles, so each checked row keeps the
            // current value text from its toggle label.
            int[] lockArr = getLockList();
            for (int i = 0; i < lockArr.Length; i++)
            {
                needXL[lockArr[i]].text = swapXL[lockArr[i]].transform.Find("Label").GetComponent<Text>().text;
            }

            // Only a stored reply with ErrorCode 0 and a matching EquipID is used. setNode clears
            // this stored reply whenever the XL view is opened, so results from before that are
            // not shown.
            GS2CRandGetEquipAttrMsg msg = NetDataMgr.getInstance().getMsgData<GS2CRandGetEquipAttrMsg>(MsgDef.GS2CRandGetEquipAttrMsg_ID);

            if (msg != null && msg.ErrorCode == 0 && msg.EquipID == eMsg.ID)
            {

                // Reply attributes are matched to current ones by AttrPos, and the new value is
                // written into the row of the matching current attribute.
                for (int i = 0; i < msg.AttrList.Count; i++)
                {
                    for (int j = 0; j < eMsg.AttrList.Count; j++)
                    {
                        if (eMsg.AttrList[j].AttrPos == msg.AttrList[i].AttrPos)
                        {
                            needXLBG[j].gameObject.SetActive(true);
                            needXL[j].text = EquipmentUI.getAttri((PropTag)msg.AttrList[i].AttrType) + " : <color=#167600ff>" + msg.AttrList[i].AttrValue + "</color>";
                        }
                    }
                }
            }

        }
    }


    /// <summary>
    /// Redraws every row that depends on the item's attribute list: the six identify rows in the CD
    /// view and the swap and result rows in the XL view. The identify, replace and enable paths
    /// call it too.
    /// </summary>
    public void setHideAttri()
    {
        if (eMsg == null)
        {
            return;
        }
        for (int i = 0; i < attriCDHide.Length; i++)
        {
            attriCDHide[i].text = "未鉴定";
            // Rows without an identified attribute show the placeholder in this muted colour;
            // identified rows are switched to a darker colour below.
            attriCDHide[i].color = new Color(0.5688889f, 0.4765625f, 115f / 255f);
        }

        if (eMsg.AttrList != null)
        {
            for (int i = 0; i < eMsg.AttrList.Count; i++)
            {
                // AttrPos is 1-based: AttrPos 1 fills row 0, and a value outside 1–6 would fall
                // outside attriCDHide.
                attriCDHide[eMsg.AttrList[i].AttrPos - 1].color = new Color(89f / 255f, 30f / 255f, 0);
                attriCDHide[eMsg.AttrList[i].AttrPos - 1].text = EquipmentUI.getAttri((PropTag)eMsg.AttrList[i].AttrType) + " : <color=#167600ff>" + eMsg.AttrList[i].AttrValue + "</color>";
            }

            int num = EquipmentUI.getAttriCount(eMsg.Qua);
            for (int i = num; i < swapXLBG.Length; i++)
            {
                swapXLBG[i].gameObject.SetActive(false);
            }


            // Every swap and result row is hidden here, and the next loop shows only the first num
            // of them again.
            for (int i = 0; i < needXLBG.Length; i++)
            {
                needXLBG[i].gameObject.SetActive(false);
                swapXLBG[i].gameObject.SetActive(false);
            }


            // Rows allowed by the quality start as "no attribute yet": the toggle is hidden, the
            // empty label is shown and the result reads the placeholder.
            for (int i = 0; i < num; i++)
            {
                swapXL[i].gameObject.SetActive(false);
                swapNoXL[i].gameObject.SetActive(true);

                swapXLBG[i].gameObject.SetActive(true);
                needXLBG[i].gameObject.SetActive(true);
                needXL[i].text = "未洗练";
            }

            // Each existing attribute's toggle sits at its list index, not at its AttrPos.
            for (int i = 0; i < eMsg.AttrList.Count; i++)
            {
                swapXL[i].gameObject.SetActive(true);
                swapNoXL[i].gameObject.SetActive(false);
                // In Unity, setting isOn to false fires onValueChanged if the toggle was on, which
                // runs onXLChoose and clears that row's entry in changeList.
                swapXL[i].isOn = false;
                swapXL[i].transform.Find("Label").GetComponent<Text>().text = EquipmentUI.getAttri((PropTag)eMsg.AttrList[i].AttrType) + " : <color=#167600ff>" + eMsg.AttrList[i].AttrValue + "</color>";
            }

            GS2CRandGetEquipAttrMsg msg = NetDataMgr.getInstance().getMsgData<GS2CRandGetEquipAttrMsg>(MsgDef.GS2CRandGetEquipAttrMsg_ID);
            int[] lockArr = getLockList();
            for (int i = 0; i < lockArr.Length; i++)
            {
                needXL[i].text = swapXL[i].transform.Find("Label").GetComponent<Text>().text;
            }
            // Same reply check and AttrPos matching as in setToggleSelect.
            if (msg != null && msg.ErrorCode == 0 && msg.EquipID == eMsg.ID)
            {

                for (int i = 0; i < msg.AttrList.Count; i++)
                {
                    for (int j = 0; j < eMsg.AttrList.Count; j++)
                    {
                        if (eMsg.AttrList[j].AttrPos == msg.AttrList[i].AttrPos)
                        {
                            needXLBG[j].gameObject.SetActive(true);
                            needXL[j].text = EquipmentUI.getAttri((PropTag)msg.AttrList[i].AttrType) + " : <color=#167600ff>" + msg.AttrList[i].AttrValue + "</color>";
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Switches tabs. It gives the chosen tab button the selected sprite and the other two the
    /// unselected sprite, shows only the matching node, and always closes the repair dialog.
    /// </summary>
    private void setNode(E_NODE_VIEW node)
    {
        currentView = node;
        switch (currentView)
        {
            case E_NODE_VIEW.E_NODE_VIEW_CD:
                {
                    mCDBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
                    mXLBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
                    mJJBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
                    cdNode.SetActive(true);
                    xlNode.SetActive(false);
                    jjNode.SetActive(false);
                    dialogNode.SetActive(false);

                    break;
                }

            case E_NODE_VIEW.E_NODE_VIEW_XL:
                {
                    // Entering the re-roll view drops any stored re-roll reply and zeroes
                    // changeList, so no earlier result or choice carries over.
                    NetDataMgr.getInstance().setMsgData(MsgDef.GS2CRandGetEquipAttrMsg_ID, null);
                    for (int i = 0; i < changeList.Length; i++)
                    {
                        changeList[i] = 0;
                    }

                    mXLBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
                    mCDBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
                    mJJBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
                    cdNode.SetActive(false);
                    xlNode.SetActive(true);
                    jjNode.SetActive(false);
                    dialogNode.SetActive(false);
                    break;
                }

            case E_NODE_VIEW.E_NODE_VIEW_JJ:
                {
                    mJJBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
                    mXLBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
                    mCDBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
                    cdNode.SetActive(false);
                    xlNode.SetActive(false);
                    jjNode.SetActive(true);
                    dialogNode.SetActive(false);
                    break;
                }
        }
    }




    /// <summary>
    /// Binds every UI field by hierarchy path, so renaming or moving a child in the prefab breaks
    /// the matching Find call. It also registers all button and toggle listeners and opens the CD
    /// view.
    /// </summary>
    private void loadGameObject()
    {
        mCDBtn = transform.Find("Image/GameObject/Button").GetComponent<Button>();
        mXLBtn = transform.Find("Image/GameObject/Button (1)").GetComponent<Button>();
        mJJBtn = transform.Find("Image/GameObject/Button (2)").GetComponent<Button>();
        // The tab listeners only call setNode; none of them redraws item data.
        mCDBtn.onClick.AddListener(
            () =>
            {
                setNode(E_NODE_VIEW.E_NODE_VIEW_CD);
            }
        );

        mXLBtn.onClick.AddListener(
            () =>
            {
                setNode(E_NODE_VIEW.E_NODE_VIEW_XL);
            }
            );

        mJJBtn.onClick.AddListener(
            () =>
            {
                setNode(E_NODE_VIEW.E_NODE_VIEW_JJ);
            }
        );
        //change lock init
        for (int i = 0; i < changeList.Length; i++)
        {
            changeList[i] = 0;
        }

        mIconBg = transform.Find("Image/GameObject (1)/Image").GetComponent<Image>();
        mUsed = transform.Find("Image/GameObject (1)/Image/Image").gameObject;
        mIcon = transform.Find("Image/GameObject (1)/Image/Image (1)").GetComponent<Image>();
        mName = transform.Find("Image/GameObject (1)/Text").GetComponent<Text>();
        mType = transform.Find("Image/GameObject (1)/Text (1)").GetComponent<Text>();
        mNeedLev = transform.Find("Image/GameObject (1)/Text (2)").GetComponent<Text>();
        mDurable = transform.Find("Image/GameObject (1)/Text (3)").GetComponent<Text>();
        mSex = transform.Find("Image/GameObject (1)/Text (4)").GetComponent<Text>();
        mClass = transform.Find("Image/GameObject (1)/Text (5)").GetComponent<Text>();
        // Star slots are named Image1 to Image12, so the loop runs from 1 and stores each at i -
        // 1.
        for (int i = 1; i <= mStar.Length; i++)
        {
            mStar[i - 1] = transform.Find("Image/GameObject (1)/GameObject/Image" + i).gameObject;
        }

        // The node names do not follow tab order: the CD view is GameObject (3), the re-roll view
        // is (4), the upgrade view is (2) and the dialog is (5).
        cdNode = transform.Find("Image/GameObject (3)").gameObject;
        xlNode = transform.Find("Image/GameObject (4)").gameObject;
        jjNode = transform.Find("Image/GameObject (2)").gameObject;
        dialogNode = transform.Find("Image/GameObject (5)").gameObject;
        for (int i = 1; i <= needDialogIconBG.Length; i++)
        {
            needDialogIconBG[i - 1] = dialogNode.transform.Find("Image" + i).GetComponent<Image>();
            needDialogIcon[i - 1] = needDialogIconBG[i - 1].transform.Find("Image").GetComponent<Image>();
            needDialogValue[i - 1] = needDialogIconBG[i - 1].transform.Find("Text").GetComponent<Text>();
        }
        dialogCancelBtn = dialogNode.transform.Find("Button").GetComponent<Button>();
        dialogOKBtn = dialogNode.transform.Find("Button (1)").GetComponent<Button>();

        for (int i = 1; i <= attriCDBasic.Length; i++)
        {
            attriCDBasic[i - 1] = cdNode.transform.Find("Image/GameObject/Text" + i).GetComponent<Text>();
        }
        for (int i = 1; i <= attriCDValue.Length; i++)
        {
            attriCDValue[i - 1] = cdNode.transform.Find("Image/GameObject (1)/Text" + i).GetComponent<Text>();
        }
        // The four add-stat rows alternate between the two parent groups: indices 0 and 1 are each
        // group's Text1, and 2 and 3 are each group's Text2.
        attriCDAdd[0] = cdNode.transform.Find("Image (1)/GameObject/Text1").GetComponent<Text>();
        attriCDAdd[1] = cdNode.transform.Find("Image (1)/GameObject (1)/Text1").GetComponent<Text>();

        attriCDAdd[2] = cdNode.transform.Find("Image (1)/GameObject/Text2").GetComponent<Text>();
        attriCDAdd[3] = cdNode.transform.Find("Image (1)/GameObject (1)/Text2").GetComponent<Text>();
        for (int i = 1; i <= attriCDHide.Length; i++)
        {
            attriCDHide[i - 1] = cdNode.transform.Find("Image (2)/Scroll View/Viewport/Content/Text" + i).GetComponent<Text>();
        }
        cdJDBtn = cdNode.transform.Find("Button (2)").GetComponent<Button>();
        cdRepairBtn = cdNode.transform.Find("Button (1)").GetComponent<Button>();
        cdOperatBtn = cdNode.transform.Find("Button").GetComponent<Button>();


        for (int i = 1; i <= attriJJName.Length; i++)
        {
            attriJJName[i - 1] = jjNode.transform.Find("Image/GameObject/Text" + i).GetComponent<Text>();
        }
        for (int i = 1; i <= attriJJName.Length; i++)
        {
            attriJJValue[i - 1] = jjNode.transform.Find("Image/GameObject (1)/Text" + i).GetComponent<Text>();
        }

        for (int i = 1; i <= attriJJName.Length; i++)
        {
            attriJJaddValue[i - 1] = jjNode.transform.Find("Image/GameObject (2)/Text" + i).GetComponent<Text>();
        }

        currentJJLev = jjNode.transform.Find("Image (8)/Text").GetComponent<Text>();
        nextJJLev = jjNode.transform.Find("Image (8)/Text (1)").GetComponent<Text>();

        for (int i = 1; i <= needJJIconBG.Length; i++)
        {
            needJJIconBG[i - 1] = jjNode.transform.Find("Image (1)/Image" + i).GetComponent<Image>();
            needJJIcon[i - 1] = needJJIconBG[i - 1].transform.Find("Image").GetComponent<Image>();
            needJJValue[i - 1] = needJJIconBG[i - 1].transform.Find("Text").GetComponent<Text>();
        }
        jjBtn = jjNode.transform.Find("Button").GetComponent<Button>();




        for (int i = 1; i <= swapXLBG.Length; i++)
        {
            swapXLBG[i - 1] = xlNode.transform.Find("Image/GameObject/Image" + i).GetComponent<Image>();
            needXLBG[i - 1] = xlNode.transform.Find("Image/GameObject (1)/Image" + i).GetComponent<Image>();
            swapXL[i - 1] = swapXLBG[i - 1].transform.Find("Toggle").GetComponent<Toggle>();

            // The loop variable is copied into fresh locals, because a C# for-loop variable is
            // shared across iterations; capturing i directly would give every listener the final
            // value.
            var toggle = swapXL[i - 1];
            var index = i - 1;
            toggle.onValueChanged.AddListener(
                (bool isCheck) =>
                {
                    onXLChoose(index, toggle, isCheck);
                }
            );
            swapNoXL[i - 1] = swapXLBG[i - 1].transform.Find("Label").GetComponent<Text>();
            needXL[i - 1] = needXLBG[i - 1].transform.Find("Label").GetComponent<Text>();

        }
        for (int i = 1; i <= needXLIconBG.Length; i++)
        {
            needXLIconBG[i - 1] = xlNode.transform.Find("Image/Image (1)/Image" + i).GetComponent<Image>();
            needXLIcon[i - 1] = needXLIconBG[i - 1].transform.Find("Image").GetComponent<Image>();
            needXLValue[i - 1] = needXLIconBG[i - 1].transform.Find("Text").GetComponent<Text>();
        }
        xlBtn = xlNode.transform.Find("Image/Button").GetComponent<Button>();
        swapBtn = xlNode.transform.Find("Image/Button (1)").GetComponent<Button>();
        // Opens the CD view once the nodes are bound; setMsg opens it again for each new item.
        setNode(E_NODE_VIEW.E_NODE_VIEW_CD);

        // Re-roll sends the AttrPos of every existing attribute whose toggle is unchecked; if none
        // qualify, it shows a tip and sends nothing.
        xlBtn.onClick.AddListener(() =>
        {
            int[] tempArr = getLockListNet();

            if (tempArr.Length == 0)
            {
                Singleton<UIMgr>.GetInstance().ShowTip("没有洗练的属性");
                return;
            }
            NetSendMgr.getInstance().C2GSRandGetEquipAttrMsg(eMsg.ID, tempArr);
        }
        );

        cdJDBtn.onClick.AddListener(() =>
        {
            NetSendMgr.getInstance().C2GSIdentifyEquipMsg(eMsg.ID);
        }
        );

        cdRepairBtn.onClick.AddListener(
            () =>
            {
                dialogNode.SetActive(true);
            }
            );

        // Reads hero 0 from the stored hero list. If the item is worn (the same test as in
        // setMsg), it sends the item as the second argument with 0 as the third; otherwise it
        // sends unloadEquipID and then this item.
        cdOperatBtn.onClick.AddListener(
            () =>
            {
                GS2CHeroListMsg heroListMsg = NetDataMgr.getInstance().getMsgData<GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);

                if (NetDataMgr.getInstance().GetEquipListByID(eMsg.ID) == null)
                {
                    //卸下
                    NetSendMgr.getInstance().C2GSEquipEquipMsg(heroListMsg.HeroList[0].ID, eMsg.ID, 0);
                }
                else
                {
                    //替换
                    NetSendMgr.getInstance().C2GSEquipEquipMsg(heroListMsg.HeroList[0].ID, unloadEquipID, eMsg.ID);

                }
            }
        );

        swapBtn.onClick.AddListener(
            () =>
            {
                NetSendMgr.getInstance().C2GSReplaceRandattrMsg(eMsg.ID);
            }

            );

        dialogCancelBtn.onClick.AddListener(
            () =>
            {
                dialogNode.SetActive(false);
            });

        dialogOKBtn.onClick.AddListener(
            () =>
            {
                NetSendMgr.getInstance().C2GSRepairEquipMsg(eMsg.ID);
            });

        jjBtn.onClick.AddListener(
            () =>
            {
                NetSendMgr.getInstance().C2GSEquipUpStageMsg(eMsg.ID);
            });
    }

    /// <summary>
    /// Builds the list sent to the server: the AttrPos of each existing attribute whose row is
    /// unchecked (changeList 0). Rows beyond AttrList.Count are skipped, so the result never holds
    /// more entries than there are attributes.
    /// </summary>
    private int[] getLockListNet()
    {
        List<int> tempList = new List<int>();
        for (int i = 0; i < changeList.Length; i++)
        {
            if (changeList[i] == 0)
            {
                if (eMsg.AttrList.Count > i)
                {
                    tempList.Add(eMsg.AttrList[i].AttrPos);
                }
            }
        }
        return tempList.ToArray();
    }
    /// <summary>
    /// Returns row indices, not AttrPos values, for rows whose toggle is checked; used only to copy
    /// labels into the result column.
    /// </summary>
    private int[] getLockList()
    {
        List<int> tempList = new List<int>();
        for (int i = 0; i < changeList.Length; i++)
        {
            if (changeList[i] == 1)
            {
                tempList.Add(i);
            }
        }
        return tempList.ToArray();

    }

    /// <summary>
    /// Records the toggle state for the row and sets the matching frame sprite on its swap and
    /// result backgrounds. It then recomputes the re-roll cost and redraws the result column.
    /// </summary>
    private void onXLChoose(int index, Toggle toggleObj, bool isCheck)
    {
        if (isCheck)
        {
            changeList[index] = 1;
            swapXLBG[index].sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_shuxingxuanzhongdi");
            needXLBG[index].sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_shuxingxuanzhongdi");
        }
        else
        {
            changeList[index] = 0;
            swapXLBG[index].sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_shuxingweixuanzhongdi");
            needXLBG[index].sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_shuxingweixuanzhongdi");
        }
        int[] lockArr = getLockListNet();
        if (lockArr.Length == 0)
        {
            needXLValue[1].text = "0";
            needXLValue[0].text = "0";
        }
        else
        {
            // Cost is looked up by how many attributes would be re-rolled. For example, three
            // existing attributes with one checked gives two, so the cost entry with ID 2 is
            // shown.
            EquipRandomAttrCostDefine lockArrDef = DataConfigInst.Cfg.GetEquipRandomAttrCostByID(lockArr.Length);
            needXLValue[0].text = lockArrDef.Silver + "";
            needXLValue[1].text = lockArrDef.ItemCount + "";
        }
        setToggleSelect();

    }

    /// <summary>
    /// Runs when a repair reply arrives. On success it redraws the durability text from eMsg; the
    /// dialog is closed whatever the outcome.
    /// </summary>
    private void OnRepariHandle(MsgDef md, object data)
    {
        GS2CRepairEquipRetMsg msg = NetDataMgr.getInstance().getMsgData<GS2CRepairEquipRetMsg>(MsgDef.GS2CRepairEquipRetMsg_ID);
        if (msg != null && msg.ErrorCode == 0)
        {
            mDurable.text = "耐久: " + eMsg.Dura % 100;
        }
        dialogNode.SetActive(false);
    }

    /// <summary>
    /// On a successful upgrade reply it redraws the stars and upgrade panel from eMsg.StageLev.
    /// </summary>
    private void OnUpStageHandle(MsgDef md, object data)
    {
        GS2CEquipUpStageRetMsg msg = NetDataMgr.getInstance().getMsgData<GS2CEquipUpStageRetMsg>(MsgDef.GS2CEquipUpStageRetMsg_ID);
        if (msg != null && msg.ErrorCode == 0)
        {
            setStar(eMsg.StageLev);
        }
    }

    private void OnIdentifyEquipHandle(MsgDef md, object data)
    {
        setHideAttri();
    }

    private void OnRandGetEquipAttrHandle(MsgDef md, object data)
    {
        setToggleSelect();
    }

    private void OnReplaceRandattr(MsgDef md, object data)
    {
        setHideAttri();
    }


    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Registers the five reply handlers each time the popup becomes active, and refreshes the
    /// attribute rows if an item was already set.
    /// </summary>
    void OnEnable()
    {
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRepairEquipRetMsg_ID, OnRepariHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, OnUpStageHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, OnIdentifyEquipHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReplaceRandattrRetMsg_ID, OnReplaceRandattr);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, OnRandGetEquipAttrHandle);

        if (eMsg == null)
        {
            return;
        }

        setHideAttri();
    }
    /// <summary>
    /// Removes the same five handlers, so no reply updates the popup while it is inactive.
    /// </summary>
    void OnDisable()
    {
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRepairEquipRetMsg_ID, OnRepariHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, OnUpStageHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, OnIdentifyEquipHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, OnRandGetEquipAttrHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReplaceRandattrRetMsg_ID, OnReplaceRandattr);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
