/*
 * Singleton that owns UI views keyed by their type name. Init must succeed first: it finds the
 * normal and pop canvases and the UI camera under UIRoot and resets all tracking. OpenView either
 * reuses an already tracked view or loads the prefab "ui/<name>" onto the chosen canvas. It then
 * applies the OpenType flags to close or hide other views and records the view as the current one.
 * Hidden views stay tracked and can be reopened, while closed views are removed and their objects
 * destroyed.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIMgr : Singleton<UIMgr>
{
    private Camera _uiCamera;
    /// <summary>
    /// The most recently opened view; it is cleared when that view is closed.
    /// </summary>
    private IBaseView _activeView;

    /// <summary>
    /// Every opened view, visible or hidden, keyed by type name. A view counts as active while it
    /// is in here.
    /// </summary>
    private Dictionary<string, IBaseView> _activeViewDic = new Dictionary<string, IBaseView>();
    private Dictionary<string, IBaseView> _popViewDic = new Dictionary<string, IBaseView>();

    private Dictionary<ZOrder, Transform> _canvasRootDic = new Dictionary<ZOrder, Transform>();

    public bool Init()
    {
        // Clearing first lets Init run again without Add throwing on duplicate keys.
        _canvasRootDic.Clear();

        Transform canvasRoot = GameObject.Find("UIRoot/CanvasNormal")?.transform;
        if (canvasRoot == null)
        {
            Debug.LogError(" can not find CanvasNormal !!");
            return false;
        }
        _canvasRootDic.Add(ZOrder.Normal, canvasRoot);

        canvasRoot = GameObject.Find("UIRoot/CanvasPop")?.transform;
        if (canvasRoot == null)
        {
            Debug.LogError(" can not find CanvasPop !!");
            return false;
        }
        canvasRoot.gameObject.SetActive(false);
        _canvasRootDic.Add(ZOrder.Pop, canvasRoot);

        _uiCamera = GameObject.Find("UIRoot/UICamera")?.GetComponent<Camera>();
        if (_uiCamera == null)
        {
            Debug.LogError(" can not find uicamera!!");
            return false;
        }

        _activeViewDic.Clear();
        _popViewDic.Clear();
        _activeView = null;

        return true;
    }

    public IBaseView OpenView<T>(OpenType openTp = OpenType.None, ZOrder ord = ZOrder.Normal, params object[] args) where T : IBaseView
    {
        string viewName = typeof(T).Name;
        IBaseView viewScript = null;

        Debug.Log(string.Format("--- OpenView: [{0}]", viewName));

        // An already tracked view is made visible and, unless NoRefresh is set, brought to the
        // front and shown again with args. It is then parented to the requested canvas, which
        // moves it if a different order is given.
        if (ActiveView<T>())
        {
            Debug.LogWarningFormat("{0} is active!", viewName);
            viewScript = _activeViewDic[viewName];
            viewScript.Visible(true);
            if (!_containOpenType(openTp, OpenType.NoRefresh))
            {
                viewScript.transform.SetAsLastSibling();
                viewScript.Show(args);
            }
            viewScript.transform.SetParent(_canvasRootDic[ord]);
        }
        else
        {
            // A new view loads its prefab from "ui/" plus the type name, and the component is
            // added when the prefab lacks it.
            GameObject go = Singleton<LoadMgr>.GetInstance().GetObject("ui/" + viewName, _canvasRootDic[ord]);
            viewScript = go.GetComponent<T>() ;
            if (viewScript == null)
            {
                viewScript = go.AddComponent<T>() as IBaseView;
            }
                
            viewScript.name = viewName;
            viewScript.Visible(true);
            viewScript.transform.SetAsLastSibling();
            viewScript.Show(args);
        }

        // Flags are checked in this order and only the first match applies, so CloseAll together
        // with HidePre closes everything and skips HidePre. For CloseAll, this view is untracked
        // first so CloseAllView does not destroy it; it is added back below.
        if (_containOpenType(openTp, OpenType.CloseAll))
        {
            _activeViewDic.Remove(viewName);
            CloseAllView();
        }
        else if (_containOpenType(openTp, OpenType.ClosePre))
        {
            // This runs before _activeView is updated, so it closes the previously opened view
            // unless that view is the one being opened.
            if (_activeView != null && _activeView.name != viewName)
                CloseView(_activeView.name);
        }
        else if (_containOpenType(openTp, OpenType.HideAll))
        {
            HideAllView();
        }
        else if (_containOpenType(openTp, OpenType.HidePre))
        {
            if (_activeView != null)
                HideView(_activeView.name);
        }

        // Adds both new views and a view untracked by CloseAll; reused views are already in the
        // dictionary.
        if (!ActiveView<T>())
        {
            _activeViewDic.Add(viewName, viewScript);
        }
        _activeView = viewScript;

        return viewScript;
    }

    public void HideView<T>()
    {
        string viewName = typeof(T).Name;
        HideView(viewName);
    }

    /// <summary>
    /// Hiding only toggles visibility; the view stays tracked, so OpenView reuses it later.
    /// </summary>
    public void HideView(string viewName)
    {
        if (ActiveView(viewName))
        {
            GameLog.Log("HideView: " + viewName);
            _activeViewDic[viewName].Visible(false);
        }
    }

    public void HideAllView()
    {
        GameLog.Log("HideAllView");

        // The keys are copied into a list before iterating.
        var viewListRecord = new List<string>(_activeViewDic.Keys);
        foreach (var v in viewListRecord)
        {
            HideView(v);
        }
    }

    public void CloseView<T>()
    {
        string viewName = typeof(T).Name;
        CloseView(viewName);
    }

    public void CloseView(string viewName)
    {
        if (ActiveView(viewName))
        {
            GameLog.Log(string.Format("--- Close View: [{0}]", viewName));
            IBaseView viewScript = _activeViewDic[viewName];
            // Close is called while the view is still tracked; the entry is then removed and the
            // object destroyed.
            viewScript.Close();

            _activeViewDic.Remove(viewName);
            GameObject.Destroy(viewScript.gameObject);
            if (_activeView != null && _activeView.name == viewName)
            {
                _activeView = null;
            }
        }
    }

    public void CloseAllView()
    {
        Debug.Log("CloseAllView");
        // The keys are copied first because CloseView removes entries from the dictionary during
        // the loop.
        var viewListRecord = new List<string>(_activeViewDic.Keys);
        foreach (var v in viewListRecord)
        {
            CloseView(v);
        }
        _activeViewDic.Clear();
        _activeView = null;
        Debug.Log("CloseAllView- end");
    }

    public bool ActiveView<T>() where T : IBaseView
    {
        string viewName = typeof(T).Name;
        return ActiveView(viewName);
    }

    public bool ActiveView(string viewName)
    {
        // An empty name is never active.
        return viewName.Length > 0 && _activeViewDic.ContainsKey(viewName);
    }

    public bool VisibleView<T>() where T : IBaseView
    {
        string viewName = typeof(T).Name;
        return VisibleView(viewName);
    }

    public bool VisibleView(string viewName)
    {
        // Visible means tracked and active in the hierarchy, so a hidden view is active but not
        // visible.
        return (viewName.Length > 0) && 
            (_activeViewDic.ContainsKey(viewName) && 
            _activeViewDic[viewName].gameObject.activeInHierarchy);
    }

    public void ShowTip(string desc)
    {
        // Null or empty text shows no tip.
        if (desc == null || desc == string.Empty || desc == string.Empty)
            return;

        // Each tip is a new TipItem prefab instance on the normal canvas, with a TipItem component
        // added to it.
        GameObject obj = Singleton<LoadMgr>.GetInstance().GetObject("prefab/TipItem", _canvasRootDic[ZOrder.Normal]);

        if (obj != null)
        {
            TipItem script = obj.AddComponent<TipItem>();
            script.Show(desc);
        }
    }

    public void SetSprite(Image image, Sprite s)
    {
        if (image == null || s == null)
            return;

        var rect = image.GetComponent<RectTransform>();
        // Sizes the image to the sprite texture's width and height in pixels before the sprite is
        // assigned.
        rect.sizeDelta = new Vector2(s.texture.width, s.texture.height);

        image.sprite = s;
    }

    private bool _containOpenType(OpenType tp, OpenType targetTp)
    {
        // True only when every bit of targetTp is also set in tp.
        return (tp & targetTp) == targetTp;
    }
}
