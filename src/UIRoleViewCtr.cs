/*
 * Role screen shown as a fixed view that hides other windows: the default hero's portrait, name
 * and level, equipped items, attributes, gest phases and xisui state. StartShowWindow sets tab
 * visibility from two configured conditions and fills every panel. Replies for xisui, gest phase
 * break and level-up, equipping and hero info are handled only between EndShowWindow and
 * EndHideWindow, and each handler redraws just the panels its change touches, from the stored
 * hero. Clicks on gest phases and xisui open other windows or send requests through the game
 * model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellanix.ui;
using pellanix;
using UnityEngine.UI;
using Game.Data;
using Game;

public class UIRoleViewCtr : UIBaseViewCtr {
    /// <summary>
    /// Equipment slots, indexed by equip position minus one.
    /// </summary>
    public ItemCell[] equips;
    public Toggle jingJieTab;
    public Toggle xiSuiTab;
    public UIRoleShuXingPanel shuXingPanel;
    public UIRoleJingJiePanel jingJiePanel;
    public UIRoleXisuiPanel xisuiPanel;
    public Text nameLabel;

    public SpriteImage roleImage;

    /// <summary>
    /// Read once in StartShowWindow; every handler redraws from this same reference.
    /// </summary>
    HeroData hero;


    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIRoleView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }
            return _viewData;
        }
    }

    void Awake()
    { 
        // Listeners are added once in Awake, so they stay in place across every showing of the
        // window.
        foreach (ItemCell equipCell in equips)
        {
            equipCell.isClick = true;
            equipCell.onClick.AddListener((ItemCell cell) =>
            {
                EquipData data = cell.GetData() as EquipData;
                // An empty slot holds no EquipData, so clicking it does nothing.
                if (data != null)
                {
                    Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentInfoView, new object[] {
                       data
                    });
                }
            });
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // enable is true only when the condition exists and fails, so the tab shows when the
        // condition passes or when no condition with that ID is configured.
        bool enable = !(Singleton<GameMainManager>.instance.config.GetConditionByID(100004)?.GetIsPass(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config) ?? true);
        jingJieTab.gameObject.SetActive(!enable);
        enable = !(Singleton<GameMainManager>.instance.config.GetConditionByID(100005)?.GetIsPass(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config) ?? true);

        xiSuiTab.gameObject.SetActive(!enable);


        // The panels below all read from the default hero.
        hero = Singleton<GameMainManager>.instance.userData.defaultHero;
        UpdateHeroInfo();
        UpdateEquips(hero.EquipValues);
        shuXingPanel.SetData(hero);
        jingJiePanel.SetData(hero.GestPhaseValues);
        xisuiPanel.SetData(hero);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID, OnXiSuiHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, OnBreakUpHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, OnLeveUpHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipEquipRetMsg_ID, OnEquipEquipmentHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpdateHeroInfoMsg_ID, OnUpdateHeroInfoHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID, OnXiSuiHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, OnBreakUpHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, OnLeveUpHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipEquipRetMsg_ID, OnEquipEquipmentHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpdateHeroInfoMsg_ID, OnUpdateHeroInfoHandle);       
    }

    public void OnClickAddExpBtn()
    {
        Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIUseExpItemWindow);
    }

    /// <summary>
    /// jingJieType is cast to ZhaoShiTag to pick the phase from the default hero.
    /// </summary>
    public void OnClickAddJingJie(int jingJieType)
    {
        GestPhaseData gp = Singleton<GameMainManager>.instance.userData.defaultHero.GetGestPhase((ZhaoShiTag)jingJieType);

        // Same rule as UIGestPhaseLvUpViewCtr: once Lev / 10 exceeds BreakCount, for example Lev
        // 20 with BreakCount 1, the break window opens; otherwise the level-up window does.
        if (gp.Lev / 10 > gp.BreakCount)
        {
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIGestPhaseBreakWindow, new object[] {
                Singleton<GameMainManager>.instance.userData.defaultHero,
                gp
            });
        }
        else
        {
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIGestPhaseLvUpWindow, new object[]{
                 gp
          });
        }
    }
    public void OnClickXiSuiBtn(UIRoleXiSuiItem xisuiItem)
    {
        // Only sends the request; the reply is handled by OnXiSuiHandle.
        Singleton<GameMainManager>.instance.GameModel.XiSui(xisuiItem.type);    
    }


    private void UpdateHeroInfo()
    { 
        roleImage.SetPath(FilePathTools.GetRoleSpritePath(hero.Texture));
        nameLabel.text = string.Format("{0}  {1}级", Singleton<GameMainManager>.instance.userData.Name, hero.Lev);
    }


    private void UpdateEquips(IEnumerable<EquipData> list)
    {
        //清除
        foreach (ItemCell cell in equips)
        {
            // Every slot is emptied first so slots with nothing equipped do not keep an old item.
            cell.SetData(null);
        }
        //装备
        foreach (EquipData equip in list)
        {
            // EquipPos counts from 1: with six slots, positions 1 to 6 fill equips 0 to 5 and
            // larger positions are ignored.
            if (equip.EquipPos < equips.Length + 1)
            { 
                equips[equip.EquipPos - 1].SetData(equip);
            }
        }
    }

    private void OnXiSuiHandle(MsgDef mdg, object obj)
    {
        Pb.GS2CReqPlayerXiSuiRetMsg msg = obj as Pb.GS2CReqPlayerXiSuiRetMsg;
        //更新英雄属性、洗髓状态
        shuXingPanel.SetData(hero);
        xisuiPanel.SetData(hero);  
    }

    private void OnLeveUpHandle(MsgDef mdg, object obj)
    {
        // Level-up and break change both attributes and phase values, so both panels are redrawn.
        shuXingPanel.SetData(hero);
        jingJiePanel.SetData(hero.GestPhaseValues);  
    }

    private void OnBreakUpHandle(MsgDef mdg, object obj)
    {
        shuXingPanel.SetData(hero);
        jingJiePanel.SetData(hero.GestPhaseValues);
    }

    private void OnEquipEquipmentHandle(MsgDef mdg, object obj)
    {
        // Equipping changes attributes and slot contents, so both are redrawn.
        shuXingPanel.SetData(hero);
        UpdateEquips(hero.EquipValues);
    }



    private void OnUpdateHeroInfoHandle(MsgDef mdg, object obj)
    {
        // Hero info updates redraw the name line and attributes, not the equipment or phase
        // panels.
        UpdateHeroInfo();
        shuXingPanel.SetData(hero);
    }






}
