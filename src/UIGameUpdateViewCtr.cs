/*
 * Controls the startup screen during asset update, preload, login and scene loading, driven
 * entirely by EventDispatcher events. Listeners are added in Awake and removed in OnDestroy under
 * the same event names. Progress events map each stage onto one shared slider, an update-app event
 * shows an alert whose button runs the callback supplied with the event, and the asset-complete
 * event swaps the slider for the continue button and starts LoginManager.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using pellanix;
using Pb;
using System;

using Game.Data;
using pellanix.ui;
using pellanix.events;

public class UIGameUpdateViewCtr: MonoBehaviour
{
    public Slider slider;
    public Text loadingTips;
    public GameObject button;

    public Image image;

    public GameObject alertPanel;
    public Text alertText;

    public Text versionText;

    private float progress;

    /// <summary>
    /// Callback carried by the last update-app event; the alert button invokes it.
    /// </summary>
    private Action updateHandle;

    void Awake()
    {
        Singleton<EventDispatcher>.instance.AddEventListener<UpdateAppEvent>("NEED_UPDATE_APP", OnUpdateApp);
        
        Singleton<EventDispatcher>.instance.AddEventListener<LoadingEvent>("LOADING_PROGRESS", OnLoadingProgress);
        Singleton<EventDispatcher>.instance.AddEventListener("UPDATE_ASSETS_COMPLATE", OnUpdateAssetComplate);

        // The continue button stays hidden until the asset-complete event arrives.
        button.SetActive(false);
        loadingTips.gameObject.SetActive(true);
        alertPanel.SetActive(false);
    }

    void OnDestroy()
    {
        Singleton<EventDispatcher>.instance.RemoveEventListener<UpdateAppEvent>("NEED_UPDATE_APP", OnUpdateApp);
        
        Singleton<EventDispatcher>.instance.RemoveEventListener<LoadingEvent>("LOADING_PROGRESS", OnLoadingProgress);
        Singleton<EventDispatcher>.instance.RemoveEventListener("UPDATE_ASSETS_COMPLATE", OnUpdateAssetComplate);
    }

    /// <summary>
    /// Opens the login view only once LoginManager reports server info; before that, the click does
    /// nothing.
    /// </summary>
    public void OnClickContiueBtn()
    {
        ServerInfo serverInfo = Singleton<GameMainManager>.instance.LoginManager.GetServerInfo();
        if (serverInfo != null)
        {
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UILoginView);
        }
    }

    public void OnClickAlertBtn()
    {
        if(updateHandle != null)
        {
            updateHandle();
        }
    }
    
    private void OnUpdateApp(UpdateAppEvent e)
    {
        alertPanel.SetActive(true);
        updateHandle = e.updateHandle;
        alertText.text = e.msg;
    }

    private void OnLoadingProgress(LoadingEvent e)
    {
        // Any progress event dismisses a visible update alert.
        if(alertPanel.activeSelf)
        {
            alertPanel.SetActive(false);
        }
        
        progress = e.progress;
        switch(e.name)
        {
            // UpdateAssets fills 0 to 0.8 and Preloader fills 0.8 to 1.0, so the bar does not jump
            // back between them; Preloader at 0.5 shows 0.9.
            case "UpdateAssets":
                loadingTips.text = "正在加载本地资源，不会消耗流量";
                progress = progress * 0.8f;
                break;
            case "Preloader":
                loadingTips.text = "正在预加载资源";
                progress = 0.8f + progress * 0.2f;
                break;
            // Login fills 0 to 0.5 and LoadScene fills 0.5 to 1.0; LoadScene at 0.4 shows 0.7.
            // Unknown stage names fall through and show their raw progress.
            case "Login":
                loadingTips.text = "正在登录服务器";
                progress = progress * 0.5f;
                break;
            case "LoadScene":
                loadingTips.text = "正在切换场景";
                progress = 0.5f + progress * 0.5f;
                break;
        }
        slider.value = progress;
        slider.gameObject.SetActive(true);
    }

    private void OnUpdateAssetComplate()
    {
        slider.gameObject.SetActive(false);
        button.SetActive(true);
        loadingTips.gameObject.SetActive(false);
        // The version line is written only when asset bundles are in use; otherwise versionText
        // keeps whatever it already shows.
        if(GameSetting.isUseAssetBundle)
        {
            versionText.text = string.Format("Ver.{0}\n{1}\n{2}", Singleton<GameMainManager>.instance.Version, 
                                             Singleton<GameMainManager>.instance.ResVersion, "外部测试");
        }
        // Login starts only after asset updating has finished.
        Singleton<GameMainManager>.instance.LoginManager.Init();
    }
}
