/*
 * Runs an equipment screen with three tab panels (the ZB list, QH and RL), plus an SX filter panel
 * and an item dialog that sit over them; setNode and setSubNode switch between these.
 * loadGameObject runs once from OnAwake and binds every node and listener, and it must finish
 * before any refresh touches those fields. OnEnter registers receiveHandle for server replies and
 * rebuilds the lists from data cached in NetDataMgr; OnExit removes the same handlers. RL
 * selection is kept in a dictionary, an ordered ID list and a pool of chooser slots, which are
 * updated together, and the per-quality yield totals are recomputed after each change. Player
 * actions send up-level and decom requests through NetSendMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using cfg;
using static pellanix.ui.UISettings;
using pellanix.ui.windows;

public class EquipmentUI : IBaseView
{
    /// <summary>
    /// The three tab panels. setNode shows exactly one of them; ZB is 0 and is also the starting
    /// value of currentView.
    /// </summary>
    public enum E_NODE_VIEW
    {
        E_NODE_VIEW_ZB = 0,
        E_NODE_VIEW_QH,
        E_NODE_VIEW_RL,

    }

    /// <summary>
    /// Overlays on top of the current tab. NONE hides both overlays and the mask, and it is the
    /// starting value of currentSubView.
    /// </summary>
    public enum E_NODE_SUB_VIEW
    {
        E_NODE_SUB_VIEW_SX,
        E_NODE_SUB_VIEW_DIALOG,
        E_NODE_SUB_VIEW_NONE
    }
    //界面节点
    private E_NODE_VIEW currentView = E_NODE_VIEW.E_NODE_VIEW_ZB;

    //节点返回按钮
    private Button backBtn;
    //英雄装备按钮
    private EquipmentBtn[] roleEqumentBtn = new EquipmentBtn[10];

    //装备选中按钮
    private EquipmentBtn currentChooseRoleEquip = null;
    //背包中选中按钮
    private EquipmentBtn currentChoosePackEquip = null;

    private Button ZBBtn;
    private Button QHBtn;
    private Button RLBtn;

    private Text roleName;
    private Image rolePZ;
    private Text roleLev;
    private E_NODE_SUB_VIEW currentSubView = E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE;

    //类型筛选
    private int ZBFilterType = 0;
    //品质筛选
    private int ZBFilterQua = 0;

    /// <summary>
    /// Separate filter pair for the RL list, so ZB and RL keep their own filters; intoRL resets
    /// both to 0.
    /// </summary>
    private int RLFilterType = 0;
    private int RLFilterQua = 0;

    /// <summary>
    /// Full-screen button shown under either overlay; clicking it closes the overlay through
    /// setSubNode(NONE).
    /// </summary>
    private Button mask;

    //装备子集Dialog
    private EquipmentPopup equipmentDialogNode;

    //装备列表界面
    private GameObject equipmentListNode;
    //装备列表容器
    private ScrollRect equipmentScrollRect;
    //装备筛选按钮
    private Button equipmentFilterBtn;

    //强化界面
    private GameObject equipmentQHNode;
    //强化栏装备名称
    private Text equipmentQHTitleName;
    //强化栏唯一ICON
    private Image equipmentQHIconBg;
    private Image equipmentQHIcon;

    //强化栏装备名称
    private Text equipmentQHName;
    //强化栏装备名称
    private Text equipmentQHName1;
    //强化带来的战斗力
    private Text equipmentQHPow;

    ////强化栏装备属性名称
    private Text[] equipmentQHAttriName = new Text[3];
    //强化栏装备强化前属性值
    private Text[] equipmentQHAttriPValue = new Text[3];
    //强化栏强化后属性值
    private Text[] equipmentQHAttriNValue = new Text[3];

    //属性加成
    private int equipmentQHAttriNum = 0;
    //强化概率
    private Text equipmentQHCGValue;
    //强化消耗
    private Image equipmentQHNeed1;
    private Image equipmentQHNeed2;
    private Image equipmentQHNeedBg1;
    private Image equipmentQHNeedBG2;
    private Text equipmentQHNeedText1;
    private Text equipmentQHNeedText2;
    private Button equipmentQHBtn;

    //装备筛选界面
    private GameObject equipmentSXNode;
    //装备筛选按钮（确定）
    private Button equipmentSXBtn;
    //筛选Dict
    private Button[] equipmentSXEquBtn = new Button[10];
    /// <summary>
    /// Quality filter buttons; index i holds the button whose FilterBtn quality is i + 1.
    /// </summary>
    private Button[] equipmentSXEpzBtn = new Button[5];

    //熔炼界面
    private GameObject equipmentRLNode;
    //选择熔炼装备列表
    private ScrollRect equipmentRLChooseList;
    //可熔炼装备列表
    private ScrollRect equipmentRLList;
    //熔炼按钮
    private Button equipmentRLBtn;
    //熔炼筛选按钮
    private Button equipmentRLSXBtn;
    //熔炼可获得
    private Image[] equipmentRLGetBg = new Image[4];
    private Image[] equipmentRLGet = new Image[4];
    private Text[] equipmentRLGetValue = new Text[4];
    /// <summary>
    /// Count of selected RL items per quality, filled by addRLGetValue; quality 1 items are not
    /// counted.
    /// </summary>
    private int[] equipmentRLValue = new int[4];

    /// <summary>
    /// Pooled pack buttons for the ZB list. refreshEquipmentList grows the pool but never shrinks
    /// it; unused entries stay hidden.
    /// </summary>
    private List<GameObject> ZBGameObjList = new List<GameObject>();
    /// <summary>
    /// Pooled pack buttons for the RL list. A refresh can bind a different item to the same object,
    /// which is why RL selection is cleared before each refresh.
    /// </summary>
    private List<GameObject> RLGameObjList = new List<GameObject>();

    //被选择的熔炼装备节点
    private List<GameObject> RLCGameObjList = new List<GameObject>();
    //被选择的熔炼装备信息
    private List<int> RLCMsgGameObjList = new List<int>();

    /// <summary>
    /// Maps a selected item ID to the RL pack button it came from, so removing an item can clear
    /// that button's marks. It also blocks adding the same ID twice.
    /// </summary>
    private Dictionary<int, GameObject> RLCGameObjDict = new Dictionary<int, GameObject>();

    /// <summary>
    /// Handler shared by all fifteen filter buttons. A quality of 0 marks a type button, because
    /// type buttons only get SetType. Within each group it works like a radio group: the previously
    /// recorded button is unchosen by index filter - 1, then the filter takes the clicked button's
    /// value if it is chosen, or 0 if not. For example, with type 3 recorded, clicking type 5
    /// unchooses equipmentSXEquBtn[2] and sets the type to 5.
    /// </summary>
    private void heroEquipBtnHandle(FilterBtn fbtn)
    {
        bool isRL = currentView == E_NODE_VIEW.E_NODE_VIEW_RL;
        int filterType = isRL ? RLFilterType : ZBFilterType;
        int filterQua = isRL ? RLFilterQua : ZBFilterQua;
        if (fbtn.GetQua() == 0)
        {
            if (filterType > 0)
            {
                equipmentSXEquBtn[filterType - 1].GetComponent<FilterBtn>().SetChoose(false);
            }
            if (fbtn.IsChoose())
            {
                filterType = fbtn.GetType();
            }
            else
            {
                filterType = 0;
            }
        }
        else
        {
            if (filterQua > 0)
            {
                equipmentSXEpzBtn[filterQua - 1].GetComponent<FilterBtn>().SetChoose(false);
            }
            if (fbtn.IsChoose())
            {
                filterQua = fbtn.GetQua();
            }
            else
            {
                filterQua = 0;
            }
        }
        // The result is written back only for ZB or RL. In the QH view the filter buttons change
        // marks but store nothing.
        if (currentView == E_NODE_VIEW.E_NODE_VIEW_ZB)
        {
            ZBFilterQua = filterQua;
            ZBFilterType = filterType;
        }
        else if (currentView == E_NODE_VIEW.E_NODE_VIEW_RL)
        {
            RLFilterQua = filterQua;
            RLFilterType = filterType;
        }
    }

    /// <summary>
    /// Resets all RL selection state: hides every chooser slot, clears the choose, gor and mask
    /// marks on every pooled RL button, zeroes both RL filters, and empties the ID list, dictionary
    /// and yield counts. setNode calls it before refreshRLEquipmentList when the RL tab opens.
    /// </summary>
    void intoRL()
    {
        for (int i = 0; i < RLCGameObjList.Count; i++)
        {
            RLCGameObjList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < RLGameObjList.Count; i++)
        {
            EquipmentBtn eBtn = RLGameObjList[i].GetComponent<EquipmentBtn>();

            eBtn.setChoose(false);
            eBtn.setGor(false);
            eBtn.setMask(false);
        }
        RLFilterType = 0;
        RLFilterQua = 0;
        RLCMsgGameObjList.Clear();
        RLCGameObjDict.Clear();
        for (int i = 0; i < equipmentRLGetBg.Length; i++)
        {
            equipmentRLGetBg[i].gameObject.SetActive(false);
            equipmentRLValue[i] = 0;
        }
    }

    /// <summary>
    /// Same as intoRL but keeps the current RL filters, so a data refresh does not drop the
    /// player's filter choice.
    /// </summary>
    private void clearRLChoose()
    {
        int type = RLFilterType;
        int qua = RLFilterQua;
        intoRL();
        RLFilterType = type;
        RLFilterQua = qua;
    }

    /// <summary>
    /// Removes one selected item given its message. A null message only recomputes the yield. The
    /// item's ID is dropped from the dictionary and the list, the first chooser slot showing that
    /// ID is hidden, and the source pack button loses its marks. An ID that is not selected changes
    /// nothing but the yield recompute.
    /// </summary>
    void removeRLCEquiment(Pb.EquipInfoMsg msg)
    {
        if (msg == null)
        {
            return;
        }

        if (RLCGameObjDict.ContainsKey(msg.ID))
        {
            GameObject go = RLCGameObjDict[msg.ID];
            RLCGameObjDict.Remove(msg.ID);
            RLCMsgGameObjList.Remove(msg.ID);
            // Only the first slot with a matching ID is hidden; the others keep their position and
            // binding.
            for (int i = 0; i < RLCGameObjList.Count; i++)
            {
                EquipmentBtn eBtn = RLCGameObjList[i].GetComponent<EquipmentBtn>();
                if (eBtn.getMsg().ID == msg.ID)
                {
                    RLCGameObjList[i].gameObject.SetActive(false);
                    break;
                }
            }
            EquipmentBtn eBtn1 = go.GetComponent<EquipmentBtn>();
                eBtn1.setChoose(false);
                eBtn1.setMask(false);
                eBtn1.setGor(false);
        }
        addRLGetValue();
    }

    /// <summary>
    /// Same removal as the message overload but takes an ID, as given by the decom reply in
    /// decomEquipRet.
    /// </summary>
    void removeRLCEquiment(int ID)
    {
        if (RLCGameObjDict.ContainsKey(ID))
        {
            GameObject go = RLCGameObjDict[ID];
            RLCGameObjDict.Remove(ID);
            RLCMsgGameObjList.Remove(ID);
            for (int i = 0; i < RLCGameObjList.Count; i++)
            {
                EquipmentBtn eBtn = RLCGameObjList[i].GetComponent<EquipmentBtn>();
                if (eBtn.getMsg().ID == ID)
                {
                    RLCGameObjList[i].gameObject.SetActive(false);
                    break;
                }
            }
            EquipmentBtn eBtn1 = go.GetComponent<EquipmentBtn>();
            eBtn1.setChoose(false);
            eBtn1.setMask(false);
            eBtn1.setGor(false);
        }
        addRLGetValue();
    }

    /// <summary>
    /// Adds an item to the RL selection. A duplicate ID returns at once. Every chooser slot is
    /// hidden first; if none was already hidden, a new slot is created from the EquipmentBtn
    /// prefab, so the pool always has at least one slot per selected ID. The first N slots (N =
    /// selected count) are then shown again and rebound in selection order. For example, with 2
    /// selected and 2 visible slots, a third pick creates slot 3 and shows slots 1 to 3.
    /// </summary>
    void addRLCEquiment(Pb.EquipInfoMsg msg, GameObject lObject)
    {
        if (RLCGameObjDict.ContainsKey(msg.ID))
        {
            return;
        }
        RLCGameObjDict.Add(msg.ID, lObject);

        // Stays true only when every existing slot is visible, meaning no spare slot can be
        // reused.
        bool flag = true;
        for (int i = 0; i < RLCGameObjList.Count; i++)
        {
            if (!RLCGameObjList[i].activeSelf)
            {
                flag = false;
            }
            RLCGameObjList[i].SetActive(false);
        }
        if (flag)
        {
            GameObject gm = Instantiate(Singleton<LoadMgr>.GetInstance().GetPrefab("EquipmentBtn")) as GameObject;
            gm.transform.SetParent(equipmentRLChooseList.content.transform, false);
            gm.SetActive(false);
            RLCGameObjList.Add(gm);
        }

        RLCMsgGameObjList.Add(msg.ID);

        for (int i = 0; i < RLCMsgGameObjList.Count; i++)
        {
            RLCGameObjList[i].SetActive(true);
            EquipmentBtn b = RLCGameObjList[i].GetComponent<EquipmentBtn>();
            // Each slot gets fresh data from NetDataMgr by ID, so it shows the current cached
            // record rather than the pack button's message.
            b.setMsg(NetDataMgr.getInstance().GetEquipListByID(RLCMsgGameObjList[i]));
            b.setHandle(QLCEquipmentBtnHandle);
        }

        addRLGetValue();
    }

    /// <summary>
    /// Recomputes the yield rows from the selected IDs. Items of quality 2 to 5 go into buckets 0
    /// to 3; any other quality adds nothing. Each visible row shows the Count of decom config entry
    /// (bucket + 1) times the bucket's tally. For example, three quality-4 items give
    /// equipmentRLValue[2] = 3 and a text of 3 times GetEquipDecomByID(3).Count; empty buckets hide
    /// their row.
    /// </summary>
    void addRLGetValue()
    {
        for (int i = 0; i < equipmentRLGetBg.Length; i++)
        {
            equipmentRLValue[i] = 0;
        }
        for (int i = 0; i < RLCMsgGameObjList.Count; i++)
        {
            Pb.EquipInfoMsg getMsg = NetDataMgr.getInstance().GetEquipListByID(RLCMsgGameObjList[i]);
            if (getMsg.Qua == 2)
            {
                equipmentRLValue[0]++;
            }
            if (getMsg.Qua == 3)
            {
           equipmentRLValue[1]++;         
            }
            if (getMsg.Qua == 4)
            {
          equipmentRLValue[2]++;               
            }
            if (getMsg.Qua == 5)
            {
                equipmentRLValue[3]++;                 
            }   
        }

        for (int i = 0; i < equipmentRLValue.Length; i++)
        {
            if (equipmentRLValue[i] > 0)
            {
                equipmentRLGetBg[i].gameObject.SetActive(true);
                equipmentRLGetValue[i].text = DataConfigInst.Cfg.GetEquipDecomByID(i + 1).Count * equipmentRLValue[i]+ (string.Empty);
            }
            else
            {
                equipmentRLGetBg[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handler for the ten hero slot buttons. An empty slot only clears its own choose mark.
    /// Otherwise every other slot is unchosen and this one becomes currentChooseRoleEquip. In ZB it
    /// opens the dialog with the slot's item; in QH it refills the QH panel; in RL nothing else
    /// happens.
    /// </summary>
    private void heroEquipBtnHandle(EquipmentBtn ebtn)
    {
        if (ebtn.getMsg() == null)
        {
            ebtn.setChoose(false);
            return;
        }
        for (int i = 0; i < 10; i++)
        {
            if (roleEqumentBtn[i] != ebtn)
            {
                roleEqumentBtn[i].setChoose(false);
            }
        }
        currentChooseRoleEquip = ebtn;
        currentChooseRoleEquip.setChoose(true);


        if (currentView == E_NODE_VIEW.E_NODE_VIEW_ZB)
        {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DIALOG);
            //设置Dialog节点中的Equiment信息
            equipmentDialogNode.setMsg(currentChooseRoleEquip.getMsg());
        }

        if (currentView == E_NODE_VIEW.E_NODE_VIEW_QH)
        {
            setQHNodeInfo();
        }
    }

    /// <summary>
    /// Handler for ZB pack buttons: unchooses the previous pack pick, opens the dialog for the
    /// clicked item and records it. The dialog then decides what to do with the item.
    /// </summary>
    private void packEquipmentBtnHandle(EquipmentBtn ebtn)
    {
        if (currentChoosePackEquip != null)
        {
            currentChoosePackEquip.setChoose(false);
        }

        setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DIALOG);
        equipmentDialogNode.setMsg(ebtn.getMsg());
        currentChoosePackEquip = ebtn;
    }

    /// <summary>
    /// Handler for RL pack buttons; it branches on the button's own choose state, as already set by
    /// the click. When chosen, the mask and gor marks go on and the item joins the selection;
    /// otherwise both marks go off and the item is removed.
    /// </summary>
    private void QLEquipmentBtnHandle(EquipmentBtn ebtn)
    {
        if (ebtn.isChoose())
        {
            ebtn.setMask(true);
            ebtn.setGor(true);

            addRLCEquiment(ebtn.getMsg(), ebtn.gameObject);
        }
        else
        {
            ebtn.setMask(false);
            ebtn.setGor(false);
            removeRLCEquiment(ebtn.getMsg());
        }     
        currentChoosePackEquip = ebtn;
    }

    /// <summary>
    /// Handler set on chooser slots in addRLCEquiment: clicking a chosen item in the chooser list
    /// removes it from the selection, and removeRLCEquiment clears its source pack button's marks.
    /// </summary>
    private void QLCEquipmentBtnHandle(EquipmentBtn ebtn)
    {
        ebtn.setChoose(false);
        removeRLCEquiment(ebtn.getMsg());
    }

    /// <summary>
    /// 可装备属性（根据品质）
    /// </summary>
    /// <param name="qua"></param>
    /// <returns></returns>
    public static int getAttriCount(int qua)
    {
        switch (qua)
        {
            case 1:
                {
                    return 0;
                }
            case 2:
                {
                    return 2;
                }
            case 3:
                {
                    return 3;
                }
            case 4:
                {
                    return 4;
                }
            case 5:
                {
                    return 5;
                }
            default:
                {
                    return 0;
                }
        }
    }

    //获得属性
    public static string getAttri(PropTag tag)
    {
        return string.Empty;
    }

    /// <summary>
    /// Maps slot positions 1 to 10 to their display names; positions outside that range give an
    /// empty string. Used for both the QH title and the second QH name text.
    /// </summary>
    public static string getPosString(int epos)
    {
        switch (epos)
        {
            case 1:
                {
                    return "武器";
                }
            case 2:
                {
                    return "头盔";
                }
            case 3:
                {
                    return "衣服";
                }
            case 4:
                {
                    return "腰带";
                }
            case 5:
                {
                    return "裤子";
                }
            case 6:
                {
                    return "鞋子";
                }
            case 7:
                {
                    return "戒指";
                }
            case 8:
                {
                    return "项链";
                }
            case 9:
                {
                    return "护腕";
                }
            case 10:
                {
                    return "玉佩";
                }
        }
        return string.Empty;
    }

    /// <summary>
    /// 赋值强化界面
    /// </summary>
    private void setQHNodeInfo()
    {
        // With no selected slot, or an empty one, all three tab panels are hidden, including this
        // one.
        if (currentChooseRoleEquip == null || currentChooseRoleEquip.getMsg() == null)
        {
            equipmentListNode.SetActive(false);
            equipmentQHNode.SetActive(false);
            equipmentRLNode.SetActive(false);
            return;
        }
        equipmentQHNode.SetActive(true);
        Pb.EquipInfoMsg msg = currentChooseRoleEquip.getMsg();
        // The panel is shown and the title is set before the data checks below, so an early return
        // leaves the old attribute and cost text in place.
        equipmentQHTitleName.text = getPosString(msg.EquipPos);
        // The selected item is loaded into EquipmentParse before its GetAttri, GetIntensityAttri
        // and EquipName values are read further down.
        EquipmentParse.SetEquipmend(currentChooseRoleEquip.getMsg());
        Pb.GS2CPlayerInfoMsg userinfo = NetDataMgr.getInstance().getMsgData<Pb.GS2CPlayerInfoMsg>(MsgDef.GS2CPlayerInfoMsg_ID);
        Pb.EquipPosMsg es = null;
        if (userinfo==null)
        {
            return;
        }
        // Level is taken from the player's per-slot record (EquipPosList), matched on EquipPos,
        // not from the item itself. A slot with no record returns.
        for (int i = 0; i < userinfo.EquipPosList.Count; i++)
        {
            if (userinfo.EquipPosList[i].Pos == currentChooseRoleEquip.getMsg().EquipPos)
            {
                es = userinfo.EquipPosList[i];
                break;
            }
        }
        if (es == null)
        {
            return;
        }

        EquipDefine msgd = DataConfigInst.Cfg.GetEquipByID(currentChooseRoleEquip.getMsg().TypeID);
        // Rate and cost come from the config row for the next level, es.Lev + 1; if that row is
        // missing, the rate and cost texts are blanked further down.
        EquipLevRateDefine Ed = DataConfigInst.Cfg.GetEquipLevRateByID(es.Lev + 1);

        if (msgd == null)
        {
            return;
        }
        // All three attribute rows are hidden first so rows left over from a previous item do not
        // stay visible.
        for (int i = 0; i < equipmentQHAttriName.Length; i++)
        {
            equipmentQHAttriName[i].gameObject.SetActive(false);
            equipmentQHAttriPValue[i].gameObject.SetActive(false);
            equipmentQHAttriNValue[i].gameObject.SetActive(false);
        }
        int num = 0;
        // Walks ZBQHAttri in order and fills rows only for attributes with a non-zero value,
        // stopping after three rows. The new-value text shows current plus gain, then "+gain". For
        // example, a value of 120 with a gain of 15 shows 135 and +15.
        for(int i = 0;i< ZBQHAttri.Length && num < equipmentQHAttriName.Length;i++)
        {
            if(EquipmentParse.GetAttri(ZBQHAttri[i])!=0)
            {
                equipmentQHAttriName[num].text = getAttri((PropTag)ZBQHAttri[i]);
                equipmentQHAttriPValue[num].text = (EquipmentParse.GetAttri(ZBQHAttri[i]) + (string.Empty));
                equipmentQHAttriNValue[num].text = string.Format("<color=#591e00ff>{0}</color>  <color=#167600ff>+{1}</color>", EquipmentParse.GetAttri(ZBQHAttri[i]) 
                    + EquipmentParse.GetIntensityAttri(msgd, ZBQHAttri[i]), EquipmentParse.GetIntensityAttri(msgd, ZBQHAttri[i]));
                equipmentQHAttriName[num].gameObject.SetActive(true);
                equipmentQHAttriPValue[num].gameObject.SetActive(true);
                equipmentQHAttriNValue[num].gameObject.SetActive(true);
                num++;
            }
        }

        if (Ed != null)
        {
            // The config rate is divided by 100 before "%" is added; a rate of 5000 shows as 50%.
            equipmentQHCGValue.text =Ed.Rate/100+ "%";
            equipmentQHNeedText1.text = Ed.Silver + string.Empty;
            equipmentQHNeedText2.text = Ed.ItemCount + string.Empty;
        }
        else
        {
            equipmentQHCGValue.text = string.Empty;
            equipmentQHNeedText1.text = string.Empty;
            equipmentQHNeedText2.text = string.Empty;
        }
        equipmentQHName.text = EquipmentParse.EquipName;
        equipmentQHName1.text = getPosString(msg.EquipPos);

    }


    /// <summary>
    /// Switches the overlay. Closing the dialog (DIALOG to NONE) also clears both the pack and the
    /// hero selections, and this happens before the same-view check. Any other transition leaves
    /// the selections alone. SX and DIALOG each show their own panel plus the mask; NONE hides all
    /// three.
    /// </summary>
    void setSubNode(E_NODE_SUB_VIEW node)
    {
        if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DIALOG)
        {
            if (node == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE)
            {
                if (currentChoosePackEquip != null)
                {
                    currentChoosePackEquip.setChoose(false);
                    currentChoosePackEquip = null;
                }

                if (currentChooseRoleEquip != null)
                {
                    currentChooseRoleEquip.setChoose(false);
                    currentChooseRoleEquip = null;
                }
            }
        }

        if (currentSubView == node)
        {
            return;
        }
        currentSubView = node;
        switch (currentSubView)
        {
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_SX:
                {
                    equipmentSXNode.SetActive(true);
                    equipmentDialogNode.gameObject.SetActive(false);
                    mask.gameObject.SetActive(true);
                    break;
                }
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DIALOG:
                {
                    equipmentDialogNode.gameObject.SetActive(true);
                    equipmentSXNode.gameObject.SetActive(false);
                    mask.gameObject.SetActive(true);
                    break;
                }
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE:
                {
                    equipmentSXNode.gameObject.SetActive(false);
                    equipmentDialogNode.gameObject.SetActive(false);
                    mask.gameObject.SetActive(false);
                    break;
                }
        }
    }

    /// <summary>
    /// Switches the tab panel. Both selections are cleared on every call, even when the tab does
    /// not change, and then a same-tab call returns before any panel is toggled. Each case hides
    /// the SX panel and the mask directly. QH refills its panel, which now has no selection, so
    /// setQHNodeInfo hides it again. RL resets its selection and rebuilds its list.
    /// </summary>
    void setNode(E_NODE_VIEW node)
    {
        if (currentChoosePackEquip != null)
        {
            currentChoosePackEquip.setChoose(false);
            currentChoosePackEquip = null;
        }

        if (currentChooseRoleEquip != null)
        {
            currentChooseRoleEquip.setChoose(false);
            currentChooseRoleEquip = null;
        }

        if (currentView == node)
        {
            return;
        }
        currentView = node;
        switch (currentView)
        {
            case E_NODE_VIEW.E_NODE_VIEW_QH:
                {
                    equipmentListNode.SetActive(false);
                    equipmentQHNode.SetActive(true);
                    equipmentRLNode.SetActive(false);
                    equipmentSXNode.SetActive(false);
                    mask.gameObject.SetActive(false);
                    setQHNodeInfo();
                    break;
                }
            case E_NODE_VIEW.E_NODE_VIEW_RL:
                {
                    equipmentListNode.SetActive(false);
                    equipmentQHNode.SetActive(false);
                    equipmentRLNode.SetActive(true);
                    equipmentSXNode.SetActive(false);
                    mask.gameObject.SetActive(false);
                    intoRL();
                    refreshRLEquipmentList();
                    break;
                }
            case E_NODE_VIEW.E_NODE_VIEW_ZB:
                {
                    equipmentListNode.SetActive(true);
                    equipmentQHNode.SetActive(false);
                    equipmentRLNode.SetActive(false);
                    equipmentSXNode.SetActive(false);
                    mask.gameObject.SetActive(false);
                    break;
                }
        }
    }

    /// <summary>
    /// Finds every node by its path under this transform and wires all listeners. OnAwake calls it
    /// once, so listeners are added a single time; the fields it fills are used by every other
    /// method.
    /// </summary>
    void loadGameObject()
    {
        this.backBtn = this.transform.Find("Image/Button").GetComponent<Button>();
        // Back button: hides this view through UIMgr and opens the main window through
        // GameMainManager.
        backBtn.onClick.AddListener(() =>
        {
            Singleton<UIMgr>.GetInstance().HideView<EquipmentUI>();
            pellanix.Singleton<GameMainManager>.instance.uiManager.OpenWindow(UIViewID.UIMainView);
        }
        );

        // Hero slot buttons are found at "GameObject/Button1" to "Button10", so array index i - 1
        // holds Button i.
        for (int i = 1; i <= 10; i++)
        {
            roleEqumentBtn[i - 1] = this.transform.Find("GameObject/Button" + i).GetComponent<EquipmentBtn>();

            roleEqumentBtn[i - 1].setHandle(heroEquipBtnHandle);
        }

        ZBBtn = this.transform.Find("Image (1)/Button").GetComponent<Button>();
        QHBtn = this.transform.Find("Image (1)/Button (1)").GetComponent<Button>();
        RLBtn = this.transform.Find("Image (1)/Button (2)").GetComponent<Button>();

        // Each tab button gives the selected sprite to itself and the unselected sprite to the
        // other two, resizes all three to their sprite's textureRect, and gives the selected tab
        // one text colour and the other two another before calling setNode. The QH and RL
        // listeners below do the same for their own tab.
        ZBBtn.onClick.AddListener(() =>
        {
            ZBBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_xuanzhong");
            QHBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_weixuanzhong");
            RLBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_weixuanzhong");

            ZBBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(ZBBtn.transform.GetComponent<Image>().sprite.textureRect.width,
                ZBBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            QHBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(QHBtn.transform.GetComponent<Image>().sprite.textureRect.width,
   QHBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            RLBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(RLBtn.transform.GetComponent<Image>().sprite.textureRect.width,
  RLBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            ZBBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1.0f, 0.972f,
                0.8235f);
            QHBtn.transform.Find("Text").GetComponent<Text>().color = new Color((float)0x56/(float)0xff, (float)0x45 / (float)0xff, (float)0x3e / (float)0xff);
            RLBtn.transform.Find("Text").GetComponent<Text>().color = new Color((float)0x56 / (float)0xff, (float)0x45 / (float)0xff, (float)0x3e / (float)0xff);

            setNode(E_NODE_VIEW.E_NODE_VIEW_ZB);
        }
        );

        QHBtn.onClick.AddListener(() =>
        {
            ZBBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_weixuanzhong");
            QHBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_xuanzhong");
            RLBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_weixuanzhong");

            ZBBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(ZBBtn.transform.GetComponent<Image>().sprite.textureRect.width,
                ZBBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            QHBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(QHBtn.transform.GetComponent<Image>().sprite.textureRect.width,
   QHBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            RLBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(RLBtn.transform.GetComponent<Image>().sprite.textureRect.width,
  RLBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            QHBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1.0f, 0.972f,
                0.8235f);
            ZBBtn.transform.Find("Text").GetComponent<Text>().color = new Color((float)0x56 / (float)0xff, (float)0x45 / (float)0xff, (float)0x3e / (float)0xff);
            RLBtn.transform.Find("Text").GetComponent<Text>().color = new Color((float)0x56 / (float)0xff, (float)0x45 / (float)0xff, (float)0x3e / (float)0xff);

            setNode(E_NODE_VIEW.E_NODE_VIEW_QH);
        }
        );


        RLBtn.onClick.AddListener(() =>
        {
            ZBBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_weixuanzhong");
            QHBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_weixuanzhong");
            RLBtn.transform.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_zuo_xuanzhong");

            ZBBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(ZBBtn.transform.GetComponent<Image>().sprite.textureRect.width,
                ZBBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            QHBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(QHBtn.transform.GetComponent<Image>().sprite.textureRect.width,
   QHBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            RLBtn.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(RLBtn.transform.GetComponent<Image>().sprite.textureRect.width,
  RLBtn.transform.GetComponent<Image>().sprite.textureRect.height);

            RLBtn.transform.Find("Text").GetComponent<Text>().color = new Color(1.0f, 0.972f,
                0.8235f);
            QHBtn.transform.Find("Text").GetComponent<Text>().color = new Color((float)0x56 / (float)0xff, (float)0x45 / (float)0xff, (float)0x3e / (float)0xff);
            ZBBtn.transform.Find("Text").GetComponent<Text>().color = new Color((float)0x56 / (float)0xff, (float)0x45 / (float)0xff, (float)0x3e / (float)0xff);

            setNode(E_NODE_VIEW.E_NODE_VIEW_RL);
        }
        );


        roleName = this.transform.Find("Image (4)/name").GetComponent<Text>();
        rolePZ = this.transform.Find("Image (5)/Image").GetComponent<Image>();
        roleLev = this.transform.Find("Image (4)/lev").GetComponent<Text>();

        // If the mask object has no Button, one is added here so the overlay close listener below
        // can attach.
        mask = this.transform.Find("mask").GetComponent<Button>();
        if(mask == null)
        {
            mask = this.transform.Find("mask").gameObject.AddComponent<Button>();
        }

        /********************************装备列表*******************************/
        //装备列表界面
        equipmentListNode = this.transform.Find("Image (3)/GameObject").gameObject;
        //装备列表容器
        equipmentScrollRect = equipmentListNode.transform.Find("Scroll View").GetComponent<ScrollRect>();
        //装备筛选按钮
        equipmentFilterBtn = equipmentListNode.transform.Find("Button").GetComponent<Button>();
        equipmentFilterBtn.onClick.AddListener(() =>
        {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_SX);
        }
  );

        /***********************************强化界面**************************/
        //强化界面
        equipmentQHNode = this.transform.Find("Image (3)/GameObject (1)").gameObject;
        //强化栏装备名称
        equipmentQHTitleName = equipmentQHNode.transform.Find("Image/Text (1)").GetComponent<Text>();
        //强化栏唯一ICON
        equipmentQHIconBg = equipmentQHNode.transform.Find("Image (1)/Image").GetComponent<Image>();
        equipmentQHIcon = equipmentQHNode.transform.Find("Image (1)/Image/Image").GetComponent<Image>();

        //强化栏装备名称
        equipmentQHName = equipmentQHNode.transform.Find("Image (1)/Text").GetComponent<Text>();
        //强化栏装备名称
        equipmentQHName1 = equipmentQHNode.transform.Find("Image (1)/Text (1)").GetComponent<Text>();
        //强化带来的战斗力
        equipmentQHPow = equipmentQHNode.transform.Find("Image (1)/Image (3)/Text").GetComponent<Text>();

        // The three QH attribute rows each take one Text from three sibling columns: name, current
        // value, and new value plus gain.
        for (int i = 1; i <= 3; i++)
        {
            equipmentQHAttriName[i - 1] = equipmentQHNode.transform.Find("Image (4)/GameObject/Text" + i).GetComponent<Text>();
            equipmentQHAttriPValue[i - 1] = equipmentQHNode.transform.Find("Image (4)/GameObject (1)/Text" + i).GetComponent<Text>();
            equipmentQHAttriNValue[i - 1] = equipmentQHNode.transform.Find("Image (4)/GameObject (2)/Text" + i).GetComponent<Text>();
        }
        //强化概率
        equipmentQHCGValue = equipmentQHNode.transform.Find("Image (5)/Text (1)").GetComponent<Text>();

        equipmentQHNeed1 = equipmentQHNode.transform.Find("Image (6)/Image").GetComponent<Image>();
        equipmentQHNeed2 = equipmentQHNode.transform.Find("Image (7)/Image").GetComponent<Image>();
        equipmentQHNeedBg1 = equipmentQHNode.transform.Find("Image (6)").GetComponent<Image>();
        equipmentQHNeedBG2 = equipmentQHNode.transform.Find("Image (7)").GetComponent<Image>();
        equipmentQHNeedText1 = equipmentQHNode.transform.Find("Image (6)/Text").GetComponent<Text>();
        equipmentQHNeedText2 = equipmentQHNode.transform.Find("Image (7)/Text").GetComponent<Text>();
        //强化按钮
        equipmentQHBtn = equipmentQHNode.transform.Find("Button").GetComponent<Button>();

        /***********************************熔炼界面*************************************/
        //熔炼界面
        equipmentRLNode = this.transform.Find("GameObject (1)").gameObject;
        //选择熔炼装备列表
        equipmentRLChooseList = equipmentRLNode.transform.Find("Scroll View").GetComponent<ScrollRect>();
        //可熔炼装备列表
        equipmentRLList = equipmentRLNode.transform.Find("Image (1)/Scroll View").GetComponent<ScrollRect>();
        //熔炼按钮
        equipmentRLBtn = equipmentRLNode.transform.Find("Button (2)").GetComponent<Button>();
        //熔炼筛选按钮
        equipmentRLSXBtn = equipmentRLNode.transform.Find("Button (1)").GetComponent<Button>();
        // The four yield rows at Image1 to Image4 line up with the quality 2 to 5 buckets in
        // equipmentRLValue.
        for (int i = 1; i <= 4; i++)
        {
            equipmentRLGetBg[i - 1] = equipmentRLNode.transform.Find("Image/GameObject/Image" + i).GetComponent<Image>();
            equipmentRLGet[i - 1] = equipmentRLNode.transform.Find("Image/GameObject/Image" + i + "/Image").GetComponent<Image>();
            equipmentRLGetValue[i - 1] = equipmentRLNode.transform.Find("Image/GameObject/Image" + i + "/Text").GetComponent<Text>();
        }

        /***********************************装备信息界面（从装备列表中选择进入）*************************************/
        equipmentDialogNode = this.transform.Find("EquipmentPopup").GetComponent<EquipmentPopup>();
        // If the popup object lacks an EquipmentPopup component, one is added so setMsg can be
        // called on it.
        if(equipmentDialogNode == null)
        {
            equipmentDialogNode = this.transform.Find("EquipmentPopup").gameObject.AddComponent<EquipmentPopup>();
        }

        /**********************************筛选界面*************************************/
        //装备筛选界面
        equipmentSXNode = this.transform.Find("Image (6)").gameObject;
        // Type buttons get type i (1 to 10) and quality buttons get quality i (1 to 5), so index
        // value - 1 in heroEquipBtnHandle points back to the same button. SetType, SetQua and
        // SetHandle run only when the FilterBtn component is added here; a FilterBtn already on
        // the object keeps its own settings.
        for (int i = 1; i <= 10; i++)
        {
            equipmentSXEquBtn[i - 1] = equipmentSXNode.transform.Find("GameObject (2)/GameObject/Image" + i).GetComponent<Button>();
            if (equipmentSXEquBtn[i - 1].GetComponent<FilterBtn>() == null)
            {
                FilterBtn fbtn = equipmentSXEquBtn[i - 1].gameObject.AddComponent<FilterBtn>();
                fbtn.SetType(i);
                fbtn.SetHandle(heroEquipBtnHandle);
            }
        }
        for (int i = 1; i <= 5; i++)
        {
            equipmentSXEpzBtn[i - 1] = equipmentSXNode.transform.Find("GameObject (2)/GameObject (1)/Image" + i).GetComponent<Button>();
            if (equipmentSXEpzBtn[i - 1].GetComponent<FilterBtn>() == null)
            {
                FilterBtn fbtn = equipmentSXEpzBtn[i - 1].gameObject.AddComponent<FilterBtn>();
                fbtn.SetQua(i);
                fbtn.SetHandle(heroEquipBtnHandle);
            }
        }
        //装备筛选按钮（确定）
        equipmentSXBtn = equipmentSXNode.transform.Find("GameObject (2)/Button").GetComponent<Button>();
        // Filter confirm button: closes the overlay, then rebuilds the list of the current tab
        // with the filters just stored. In QH it only closes.
        equipmentSXBtn.onClick.AddListener(() =>
        {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
            if (currentView == E_NODE_VIEW.E_NODE_VIEW_ZB)
            {
                refreshZBEquipmentList();
            }
            else if (currentView == E_NODE_VIEW.E_NODE_VIEW_RL)
            {
                refreshRLEquipmentList();
            }
        } );

        //强化按钮
        equipmentQHBtn.onClick.AddListener(() =>
        {
            // The up-level request carries the selected slot's EquipPos, not an item ID; the reply
            // later refills the QH panel through receiveHandle.
            if (currentChooseRoleEquip != null 
              && currentChooseRoleEquip.getMsg()!=null)
            {
                NetSendMgr.getInstance().C2GSEquipUpLevMsg(currentChooseRoleEquip.getMsg().EquipPos);
            }

        } );

        //熔炼按钮
        equipmentRLBtn.onClick.AddListener(() =>
        {
            // Sends one decom request per selected ID, in selection order. Each reply removes its
            // ID, clears the selection and rebuilds both lists.
            for (int i = 0; i < RLCMsgGameObjList.Count; i++)
            {
                NetSendMgr.getInstance().C2GSDecomEquipMsg(RLCMsgGameObjList[i]);
            }
        }
);
        //熔炼筛选按钮
        equipmentRLSXBtn.onClick.AddListener(() =>
        {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_SX);
        });

        mask.onClick.AddListener(() => { 
        
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
        
        });

        // currentView starts as ZB, so this call clears selections and returns without toggling
        // panels. The following setSubNode(NONE) likewise returns early, because currentSubView
        // also starts as NONE.
        setNode(E_NODE_VIEW.E_NODE_VIEW_ZB);

        setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
    }

    /// <summary>
    /// 根据服务器数据刷新熔炼装备列表
    /// </summary>
    public void refreshRLEquipmentList()
    {
        // Filter values are read before the pool is rebuilt; the pool is sized to the total item
        // count, and items are then shown by one of four branches.
        int type = RLFilterType;
        int qua = RLFilterQua;
        refreshEquipmentList<EquipmentBtn>(RLGameObjList, NetDataMgr.getInstance().GetEquipMentCount(), equipmentRLList.content.gameObject);

        // No filter: all ten type lists are walked in type order, filling pooled buttons from
        // index 0. For example, two type-1 items and one type-4 item fill indexes 0 to 2 and leave
        // the rest hidden.
        if (type == 0 && qua == 0)
        {
            int index = 0;

            for (int i = 1; i <= 10; i++)
            {
                List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(i);
                if (emList != null)
                {
                    for (int j = 0; j < emList.Count; j++)
                    {
                        EquipmentBtn eBtn = RLGameObjList[index].GetComponent<EquipmentBtn>();
                        RLGameObjList[index].SetActive(true);
                        eBtn.setMsg(emList[j]);
                        eBtn.setHandle(QLEquipmentBtnHandle);
                        index++;
                    }
                }
            }
        }
        else if (type != 0 && qua == 0)
        {
            int index = 0;
            List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(type);
            if (emList != null)
            {
                for (int j = 0; j < emList.Count; j++)
                {
                    EquipmentBtn eBtn = RLGameObjList[index].GetComponent<EquipmentBtn>();
                    RLGameObjList[index].SetActive(true);
                    eBtn.setMsg(emList[j]);
                    eBtn.setHandle(QLEquipmentBtnHandle);
                    index++;
                }
            }
        }
        else if (type == 0 && qua != 0)
        {
            int index = 0;

            for (int i = 1; i <= 10; i++)
            {
                List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(i);
                if (emList != null)
                {
                    for (int j = 0; j < emList.Count; j++)
                    {
                        if (emList[j].Qua == qua)
                        {
                            EquipmentBtn eBtn = RLGameObjList[index].GetComponent<EquipmentBtn>();
                            RLGameObjList[index].SetActive(true);
                            eBtn.setMsg(emList[j]);
                            eBtn.setHandle(QLEquipmentBtnHandle);
                            index++;
                        }
                    }
                }
            }
        }
        else
        {
            int index = 0;
            List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(type);
            if (emList != null)
            {
                for (int j = 0; j < emList.Count; j++)
                {
                    if (emList[j].Qua == qua)
                    {
                        EquipmentBtn eBtn = RLGameObjList[index].GetComponent<EquipmentBtn>();
                        RLGameObjList[index].SetActive(true);
                        eBtn.setMsg(emList[j]);
                        eBtn.setHandle(QLEquipmentBtnHandle);
                        index++;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 根据服务器数据刷新装备列表
    /// </summary>
    public void refreshZBEquipmentList()
    { 
        // Same four-branch fill as the RL list, but into the ZB pool and with
        // packEquipmentBtnHandle as the click handler.
        int type = ZBFilterType;
        int qua = ZBFilterQua;
        refreshEquipmentList<EquipmentBtn>(ZBGameObjList, NetDataMgr.getInstance().GetEquipMentCount(), equipmentScrollRect.content.gameObject);

        //0  没类型
        if (type == 0 && qua == 0)
        {
            int index = 0;

            for (int i = 1; i <= 10; i++)
            {
                List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(i);
                if (emList != null)
                {
                    for (int j = 0; j < emList.Count; j++)
                    {
                        EquipmentBtn eBtn = ZBGameObjList[index].GetComponent<EquipmentBtn>();
                        ZBGameObjList[index].SetActive(true);
                        eBtn.setMsg(emList[j]);
                        eBtn.setHandle(packEquipmentBtnHandle);
                        index++;
                    }
                }
            }
        }
        //按类型筛选
        else if (type != 0 && qua == 0)
        {
            int index = 0;
            List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(type);
            if (emList != null)
            {
                for (int j = 0; j < emList.Count; j++)
                {
                    EquipmentBtn eBtn = ZBGameObjList[index].GetComponent<EquipmentBtn>();
                    ZBGameObjList[index].SetActive(true);
                    eBtn.setMsg(emList[j]);
                    eBtn.setHandle(packEquipmentBtnHandle);
                    index++;
                }
            }
        }
        //按品质筛选
        else if (type == 0 && qua != 0)
        {
            int index = 0;

            for (int i = 1; i <= 10; i++)
            {
                List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(i);
                if (emList != null)
                {
                    for (int j = 0; j < emList.Count; j++)
                    {
                        if (emList[j].Qua == qua)
                        {
                            EquipmentBtn eBtn = ZBGameObjList[index].GetComponent<EquipmentBtn>();
                            ZBGameObjList[index].SetActive(true);
                            eBtn.setMsg(emList[j]);
                            eBtn.setHandle(packEquipmentBtnHandle);
                            index++;
                        }
                    }
                }
            }
        }
        else
        {
            int index = 0;
            List<Pb.EquipInfoMsg> emList = NetDataMgr.getInstance().GetEquipListByType(type);
            if (emList != null)
            {
                for (int j = 0; j < emList.Count; j++)
                {
                    if (emList[j].Qua == qua)
                    {
                        EquipmentBtn eBtn = ZBGameObjList[index].GetComponent<EquipmentBtn>();
                        ZBGameObjList[index].SetActive(true);
                        eBtn.setMsg(emList[j]);
                        eBtn.setHandle(packEquipmentBtnHandle);
                        index++;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Attribute IDs checked in this order when filling the QH rows; the order of this array sets
    /// the row order. Each ID is also cast to PropTag for the row name.
    /// </summary>
    int[] ZBQHAttri = new int[] { 10000, 10001,10006,10009,10007,10008,10010,10011,10012,10013 };
    /// <summary>
    /// Grows the pool to itemCount by creating EquipmentBtn prefabs under parent and adding T if it
    /// is missing, then hides every entry. It never removes entries: with 5 in the pool, itemCount
    /// 8 creates 3 more, while itemCount 3 creates none and hides all 5. Callers then show the
    /// entries they fill.
    /// </summary>
    public void refreshEquipmentList<T>(List<GameObject> list, int itemCount, GameObject parent) where T : Component
    {
        int incCount = itemCount - list.Count;
        for (int i = 0; i < incCount; i++)
        {
            GameObject element = Instantiate(Singleton<LoadMgr>.GetInstance().GetPrefab("EquipmentBtn")) as GameObject;
            element.transform.SetParent(parent.transform, false);
            list.Add(element);
            if (element.GetComponent<T>() == null)
            {
                element.AddComponent<T>();
            }
        }

        for (int i = 0; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
    }


    /// <summary>
    /// 根据服务器数据刷新英雄装备
    /// </summary>
    public void refreshZBHero()
    {
        // Rebuilds the hero slot buttons from the cached hero list. All ten are cleared first so
        // slots with nothing equipped show empty, and then only the first hero's equip list is
        // placed by EquipPos - 1; for example, EquipPos 7 goes to roleEqumentBtn[6].
        Pb.GS2CHeroListMsg heroList = NetDataMgr.getInstance().getMsgData<Pb.GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        if (heroList == null)
        {
            return;
        }
        for (int i = 0; i < roleEqumentBtn.Length; i++)
        {
            roleEqumentBtn[i].setRoleMsg(null);
        }

        for (int i = 0; i < heroList.HeroList[0].EquipList.Count; i++)
        {
            roleEqumentBtn[heroList.HeroList[0].EquipList[i].EquipPos - 1].setRoleMsg(heroList.HeroList[0].EquipList[i]);
        }
    }

    public void refreshPlayerInfo()
    {
        Pb.GS2CPlayerInfoMsg userInfo = NetDataMgr.getInstance().getMsgData<Pb.GS2CPlayerInfoMsg>(MsgDef.GS2CPlayerInfoMsg_ID);
    }


    /// <summary>
    /// Handles a decom reply: removes the returned EquipID from the RL selection, then
    /// receiveHandle clears the rest and rebuilds both lists.
    /// </summary>
    private void decomEquipRet()
    {
        Pb.GS2CDecomEquipRetMsg hrm = NetDataMgr.getInstance().getMsgData<Pb.GS2CDecomEquipRetMsg>(MsgDef.GS2CDecomEquipRetMsg_ID);
        if (hrm == null)
        {
            return;
        }
        removeRLCEquiment(hrm.EquipID);
    }
    /// <summary>
    /// Dispatches the replies registered in OnEnter. A package update or a decom reply clears the
    /// RL selection (keeping the filters) before both lists are rebuilt, because the rebuild can
    /// rebind pooled buttons to other items and leave the ID-to-button map out of step. An equip
    /// reply rebuilds the ZB list and hero slots and closes any overlay. An up-level reply refills
    /// the QH panel. The other ids take no action.
    /// </summary>
    public void receiveHandle(MsgDef md, object data)
    {
        switch (md)
        {
            case MsgDef.GS2CHeroListMsg_ID:
                {
                    refreshZBHero();
                    break;
                }
            case MsgDef.GS2CPlayerInfoMsg_ID:
                {
                    refreshPlayerInfo();
                    break;
                }
            case MsgDef.GS2CEquipPackageMsg_ID:
                {
                    clearRLChoose();
                    refreshZBEquipmentList();
                    refreshRLEquipmentList();
                    break;
                }

            case MsgDef.C2GSEquipEquipMsg_ID:
                {
                    break;
                }

            case MsgDef.GS2CEquipEquipRetMsg_ID:
                {
                    refreshZBEquipmentList();
                    refreshZBHero();
                    setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
                    break;
                }
            case MsgDef.C2GSEquipUpLevMsg_ID:
                {
                    break;
                }
            case MsgDef.GS2CEquipUpLevRetMsg_ID:
                {
                    setQHNodeInfo();
                    break;
                }
            case MsgDef.C2GSRepairEquipMsg_ID:
                {

                    break;
                }

            case MsgDef.GS2CRepairEquipRetMsg_ID:
                {

                    break;
                }
            case MsgDef.C2GSEquipUpStageMsg_ID:
                {

                    break;
                }

            case MsgDef.GS2CEquipUpStageRetMsg_ID:
                {

                    break;
                }
            case MsgDef.C2GSIdentifyEquipMsg_ID:
                {

                    break;
                }

            case MsgDef.GS2CIdentifyEquipRetMsg_ID:
                {

                    break;
                }
            case MsgDef.C2GSRandGetEquipAttrMsg_ID:
                {

                    break;
                }

            case MsgDef.GS2CRandGetEquipAttrMsg_ID:
                {

                    break;
                }
            case MsgDef.C2GSReplaceRandattrMsg_ID:
                {

                    break;
                }

            case MsgDef.GS2CReplaceRandattrRetMsg_ID:
                {

                    break;
                }
            case MsgDef.C2GSDecomEquipMsg_ID:
                {
                    break;
                }
            case MsgDef.GS2CDecomEquipRetMsg_ID:
                {
                    decomEquipRet();
                    clearRLChoose();
                    refreshZBEquipmentList();
                    refreshRLEquipmentList();
                    break;
                }
        }
    }

    public override void OnShow(params object[] args)
    {
    }
    /// <summary>
    /// 激活界面时（第一次）
    /// </summary>
    /// <param name="args"></param>
    protected override void OnAwake()
    {
        // Runs once on first activation; every reference used by the handlers is bound here.
        loadGameObject();
    }
    /// <summary>
    /// 每次打开界面是
    /// </summary>
    protected override void OnEnter()
    {
        // Handlers are registered on each enter and removed in OnExit, so replies reach this view
        // only while it is open. The refresh calls then build the hero slots and both lists from
        // data already cached in NetDataMgr.
        base.OnEnter();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CPlayerInfoMsg_ID, receiveHandle);        
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CHeroListMsg_ID, receiveHandle);


        /*************装备事件监听***************/
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipPackageMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipEquipRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipUpLevRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRepairEquipRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDecomEquipRetMsg_ID, receiveHandle);

        refreshPlayerInfo();
        refreshZBHero();
        refreshZBEquipmentList();
        refreshRLEquipmentList();
    }

    protected override void OnExit()
    {
        base.OnExit();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CPlayerInfoMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CHeroListMsg_ID, receiveHandle);

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipPackageMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipEquipRetMsg_ID, receiveHandle);

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipUpLevRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRepairEquipRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDecomEquipRetMsg_ID, receiveHandle);
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }
    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
    }
}
