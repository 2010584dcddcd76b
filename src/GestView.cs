/*
 * The Gest screen, built on IBaseView's lifecycle. OnAwake fills the tab group with labels for
 * nine ZhaoShi tags, finds the upgrade panel, and wires the return button to ask UIMgr to hide
 * this view. Each OnShow starts with the upgrade panel hidden. The OnEnter override defers to the
 * base class, so tween animations still restart.
 */
using DG.Tweening;
using System.Collections.Generic;
using UIExtend;
using UnityEngine;
using UnityEngine.UI;

public class GestView : IBaseView
{
    /// <summary>
    /// 升级面板，只有在清楚等级数据的情况下出现
    /// </summary>
    private GestUpgradePanel _upgradePanel;


    /// <summary>
    /// 心法类型
    /// </summary>
    private StatusItemGroup _statusItemGroup;

    protected override void OnAwake()
    {
        _statusItemGroup = transform.Find("panel/tabgroup").GetComponent<StatusItemGroup>();
        // Tab order follows this list, with Dao first and AnQi last; 0 is passed as the group's
        // second argument.
        _statusItemGroup.InitGroup(new List<string>() { GameDef.ZhaoShiTagToString( ZhaoShiTag.Dao),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Jian),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Quan),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Tui),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Zhang),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Zhi),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Gun),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.Qiang),
                                                        GameDef.ZhaoShiTagToString( ZhaoShiTag.AnQi)}, 0);

        _upgradePanel = transform.Find("upgrade_panel").GetComponent<GestUpgradePanel>();

        UIEvents.Listen(transform.Find("top/return_btn").gameObject).onClick = delegate(GameObject go)
        {
            Singleton<UIMgr>.GetInstance().HideView<GestView>();
        };
    }

    public override void OnShow(params object[] args)
    {
        // Hiding the panel here means one left open on a previous visit does not reappear when the
        // view is shown again.
        _upgradePanel.gameObject.SetActive(false);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnEnter()
    {
        base.OnEnter();
    }

    protected override void OnExit()
    {
        base.OnExit();
    }
}
