/*
 * Bootstraps the game from a MonoBehaviour that persists across scenes: version check, then
 * asset-bundle preload when enabled, then config loading, then GameMainManager.Init with itself as
 * coroutine host, then network message registration and the UPDATE_ASSETS_COMPLATE event. Each
 * step starts only from the previous step's callback, so the order is fixed.
 */
using pellanix;
using pellanix.events;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.Serialization;
using Google.Protobuf.Collections;
using Google.Protobuf;
using System;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Assertions;

public class GameStarter : MonoBehaviour
{
	#region Value

	

	#endregion

	#region MonoMethod

	private void Awake()
	{
		// Keeps this object alive through the Single-mode main scene loads, since GameMainManager
		// runs its coroutines on it.
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	private void Start()
	{
		this.Init();
	}

	private void OnDestroy()
	{

	}
	#endregion

	#region Private Method

	private void Init()
	{
		// debug 
		Debug.unityLogger.logEnabled = false;

		// test case
		Assert.raiseExceptions = false;

		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		this.UpdateAssets();
	}

	private void UpdateAssets()
	{
		pellanix.Singleton<UpdateVersionManager>.instance.CheckOutVersion(() =>
		{
			this.Preload();
		},
		(string msg, Action handle) =>
		{
			// On this path Preload is not called here; the message and continuation handle are
			// forwarded as an UpdateAppEvent.
			EventDispatcher.instance.DispatchEvent<UpdateAppEvent>(new UpdateAppEvent(msg, handle));
		});
	}

	private void Preload()
	{
		// 如果使用了AssetBundle
		// 进行预加载工作
		if (GameSetting.isUseAssetBundle)
		{
			GameMainManager.instance.preloader.StartPreloader(
				this,
				() =>
				{
					Debug.Log("[预加载] 预加载完成");
					this.LoadConfig();
				});
		}
		else
		{
			this.LoadConfig();
		}
	}

	private void LoadConfig()
	{
		cfg.DataConfigInst.GetInstance().LoadConfigData(() =>
		{
			// Init runs before OnComplate, so the global listeners exist before
			// UPDATE_ASSETS_COMPLATE is dispatched.
			GameMainManager.instance.Init(this);
			this.OnComplate();
		});
	}

	private void OnComplate()
	{
		GameLog.CreateOutDoc(0);
		NetReceiveMgr.getInstance().registerMsg();

		// 更新资源版本完成
		EventDispatcher.instance.DispatchEvent(EventEnum.UPDATE_ASSETS_COMPLATE);
	}

	

	#endregion
}
