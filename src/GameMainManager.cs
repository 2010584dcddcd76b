/*
 * Acts as the game-wide hub: it exposes the framework's singleton managers and the loaded config
 * through properties, holds the player data, game info and game model, and drives battle entry and
 * exit. Init stores a MonoBehaviour host and registers the event listeners, so it should run
 * before any condition event arrives, because those handlers start coroutines on that host.
 * GoToBattle hands validated battle data to the battle manager. FinishBattle picks one follow-up
 * (scene reload, quest delivery, story or dialog) that ends by dispatching QUIT_BATTLE. Bursts of
 * condition-related events are merged into one end-of-frame refresh of acceptable quests.
 */
using Analytics;
using pellanix.events;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

public class GameMainManager : pellanix.Singleton<GameMainManager>
{
	/// <summary>
	/// Exposes the inherited singleton field under a property name.
	/// </summary>
	public static GameMainManager Instance { get { return instance; } }

	#region Value

	// 基础数据
	private Game.Data.GameInfo _gameInfo;
	/// <summary>
	/// Assigned only through the userData setter, which also pushes it into GameModel.
	/// </summary>
	private Game.Data.UserData _userData;
	private Game.Data.GameModel _gameModel;
	/// <summary>
	/// Created on first read of Analytics.
	/// </summary>
	private IAnalytics _analytics;

	// 携程
	public MonoBehaviour mono;

	#endregion

	/// <summary>
	/// Makes both sound and music path lookups go through FilePathTools.GetAudioPath, so the audio
	/// manager is configured as soon as this singleton is constructed.
	/// </summary>
	public GameMainManager()
	{
		this.audioManager.SetSoundPathProxy(FilePathTools.GetAudioPath);
		this.audioManager.SetMusicPathProxy(FilePathTools.GetAudioPath);
	}

	#region Property

	public string Version
	{
		get
		{
			return Application.version;
		}
	}

	/// <summary>
	/// Nothing is cached: each read hashes the manifest file again.
	/// </summary>
	public string ResVersion
	{
		get
		{
			string md5File = FilePathTools.manifestPath;
			return GameUtils.BuildMD5(md5File);
		}
	}

	// UI 管理器
	public pellanix.ui.IUIManager uiManager
	{
		get { return pellanix.ui.UIManager.Instance; }
	}

	// 音频管理器
	public pellanix.assets.IAudioManager audioManager
	{
		get { return pellanix.assets.AudioManager.Instance; }
	}

	// 场景管理器
	public ISceneManager sceneManager
	{
		get { return pellanix.SceneManager.instance; }
	}

	// 剧情管理器
	public StoryManager storyManager
	{
		get { return StoryManager.instance; }
	}

	// 对话管理器
	public DialogManager dialogManager
	{
		get { return DialogManager.Instance; }
	}

	// 全局效果管理器
	public GlobalEffectManager effectManager
	{
		get { return GlobalEffectManager.instance; }
	}

	// 配置
	public cfg.DataConfig config
	{
		get { return cfg.DataConfigInst.Cfg; }
	}

	// 预加载器
	public pellanix.assets.PreloaderManager preloader
	{
		get { return pellanix.assets.PreloaderManager.instance; }
	}

	// 游戏中数据
	public Game.Data.GameInfo gameInfo
	{
		// Lazy creation: on the first read it also copies the current _userData into
		// GameModel.User, which is still null if userData has not been assigned yet.
		get
		{
			if (this._gameInfo == null)
			{
				this._gameInfo = new Game.Data.GameInfo();
				GameModel.User = this._userData;
			}
			return this._gameInfo;
		}
	}

	// 玩家数据 
	public Game.Data.UserData userData
	{
		get { return this._userData; }
		// Sets User, then Config, then Info; reading gameInfo here may create it, and that
		// creation writes the same _userData into User again.
		set
		{
			this._userData = value;
			GameModel.User = this._userData;
			GameModel.Config = this.config;
			GameModel.Info = this.gameInfo;
		}
	}

	// 游戏中数据
	public Game.Data.GameModel GameModel
	{
		set { this._gameModel = value; }
		// The model is created on first read; a model assigned through the setter gets no User,
		// Config or Info until userData is assigned again.
		get
		{
			if (this._gameModel == null)
			{
				this._gameModel = new Game.Data.GameModel();
			}
			return this._gameModel;
		}
	}

	// 网络协议
	public LoginManager LoginManager
	{
		get { return LoginManager.instance; }
	}

	public Analytics.IAnalytics Analytics
	{
		get
		{
			if (this._analytics == null)
				this._analytics = new TalkingDataAnalytics();

			return this._analytics;
		}
	}
	#endregion

	#region Method

	/// <summary>
	/// Keeps the host for later StartCoroutine calls, then registers every global listener and
	/// starts analytics.
	/// </summary>
	public void Init(MonoBehaviour mono)
	{
		this.mono = mono;

		// 各种事件
		this.AddEventListener();

		this.Analytics.Init("YOUR_ANALYTICS_APP_ID", "Self");
	}

	public void EnterGame()
	{
		// Loads the main scene through the loading scene; the callback runs once the load has
		// finished.
		this.sceneManager.LoadScene(
			SceneEnum.MainScene,
			SceneEnum.Loading,
			LoadSceneMode.Single,
			0.5f,
			() =>
			{
				// 引导
				pellanix.GuideManager.instance.Init();
				// Unlike the non-Normal battle-return paths, which call RestoreWindows, a fresh
				// entry discards saved windows and starts at the world view.
				this.uiManager.ClearRestorableWindows();
				this.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIZonesWorldView);

				// 未选择的的对话
				DialogData data = this.gameInfo.DialogInfo.GetUnSelectedDialog();
				// A dialog still waiting for a choice is raised again as NOT_SELECTED_DIALOG,
				// which OnNotSelectedDialog handles by showing it.
				if (data != null)
				{
					EventDispatcher.instance.DispatchEvent<DialogEvent>(new DialogEvent(EventEnum.NOT_SELECTED_DIALOG, data.id));
				}
			});
	}

	/// <summary>
	/// 进入战斗
	/// </summary>
	/// <param name="data"></param>
	public void GoToBattle(BattleBaseData data)
	{
		// Compares every friend with every enemy; one shared InstanceID shows a tip and returns
		// before analytics or any battle message.
		foreach (BattleHeroData friendHero in data.FriendsList)
		{
			foreach (BattleHeroData enemyHero in data.EnemyList)
			{
				if (friendHero.InstanceID == enemyHero.InstanceID)
				{
					Tips.Show(string.Format("友方id和敌方id相同"));
					return;
				}
			}
		}
		Debug.LogFormat("[战斗] 进入战斗 {0}", data.GetID());
		// Analytics start is recorded first, then origin data and mode are set before the start
		// message is sent, using the same data object.
		this.Analytics.OnMissionBegin(data.GetID());
		BattleManager.instance.SetOriginData(data);
		BattleManager.instance.SetBattleMode(data.QuickMode);
		BattleManager.instance.SendStartBattleMsg(data);
	}

	/// <summary>
	/// 完成战斗
	/// </summary>
	/// <param name="data"></param>
	/// <param name="isWin"></param>
	public void FinishBattle(BattleBaseData data, bool isWin)
	{
		Debug.LogFormat("[战斗] 结束战斗 id:{0} iswin:{1}", data.GetID(), isWin);

		#region 处理战斗结果

		// Normal battles always reload the main scene with fresh windows, optionally show the
		// battle's dialog, and dispatch QUIT_BATTLE.
		if (data.BattleType == BattleType.Normal)
		{
			this.sceneManager.LoadScene(
				SceneEnum.MainScene,
				SceneEnum.Loading,
				LoadSceneMode.Single,
				0.5f,
				() =>
				{
					// 引导
					pellanix.GuideManager.instance.Init();

					this.uiManager.ClearRestorableWindows();
					this.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIZonesWorldView);

					if (data.DialogID != 0)
					{
						DialogData dialogData = gameInfo.DialogInfo.GetDialog(data.DialogID);
						DialogManager.Instance.ShowDialog(dialogData);
					}

					// 触发事件
					EventDispatcher.instance.DispatchEvent<BattleEvent>("BATTLE_EVENT", new BattleEvent(BattleEvent.BattleEvt.QUIT_BATTLE, data, isWin));
				});
			// Returning here skips the analytics section, so Normal battles record neither
			// completion nor failure.
			return;
		}

		// For other battle types the branches are tried in order: quest delivery, then story, then
		// dialog, each only on a win. A loss, or a win with none of these, reaches the !QuickMode
		// branch. Example: QuickMode true and isWin false loads no scene and dispatches no
		// QUIT_BATTLE; only OnMissionFailed runs.
		if (data.quest != null && isWin)
		{
			this.sceneManager.LoadScene(
				SceneEnum.MainScene,
				SceneEnum.Loading,
				LoadSceneMode.Single,
				0.5f,
				() =>
				{
					this.uiManager.RestoreWindows();
					data.quest.ShowDeliverDialog(() =>
					{
						EventDispatcher.instance.DispatchEvent<BattleEvent>(new BattleEvent(BattleEvent.BattleEvt.QUIT_BATTLE, data, isWin));
					});
				});
		}
		else if (data.StoryID != 0 && isWin)
		{
			// This branch does not reload any scene; QUIT_BATTLE waits for the story's completion
			// callback.
			this.storyManager.StartStory(
				data.StoryID,
				() =>
				{
					EventDispatcher.instance.DispatchEvent<BattleEvent>(new BattleEvent(BattleEvent.BattleEvt.QUIT_BATTLE, data, isWin));
				});
		}
		else if (data.DialogID != 0 && isWin)
		{
			this.sceneManager.LoadScene(
				SceneEnum.MainScene,
				SceneEnum.Loading,
				LoadSceneMode.Single,
				0.5f,
				() =>
				{
					this.uiManager.RestoreWindows();
					DialogData dialogData = this.gameInfo.DialogInfo.GetDialog(data.DialogID);
					dialogManager.ShowDialog(dialogData, () =>
					{
						EventDispatcher.instance.DispatchEvent<BattleEvent>(new BattleEvent(BattleEvent.BattleEvt.QUIT_BATTLE, data, isWin));
					});
				});
		}
		else if (!data.QuickMode)
		{
			this.sceneManager.LoadScene(
				SceneEnum.MainScene,
				SceneEnum.Loading,
				LoadSceneMode.Single,
				0.5f,
				() =>
				{
					this.uiManager.RestoreWindows();
					EventDispatcher.instance.DispatchEvent<BattleEvent>(new BattleEvent(BattleEvent.BattleEvt.QUIT_BATTLE, data, isWin));
				});
		}

		#endregion

		#region 统计

		// Runs for every non-Normal battle on the same call, whichever branch above was taken or
		// none.
		if (isWin)
		{
			this.Analytics.OnMissionCompleted(data.GetID());
		}
		else
		{
			this.Analytics.OnMissionFailed(data.GetID(), string.Empty);
		}

		#endregion
	}
	#endregion

	#region Private Method

	private void AddEventListener()
	{
		// Unity raises atlasRequested for sprite atlases that are not loaded; OnLoadAtlas answers
		// it.
		SpriteAtlasManager.atlasRequested += new SpriteAtlasManager.RequestAtlasCallback(this.OnLoadAtlas);

		// 网络错误返回
		EventDispatcher.instance.AddEventListener<NetErrorEvent>(EventEnum.NET_ERROR, OnNetErrorHandle);
		// 连接错误返回
		EventDispatcher.instance.AddEventListener<ConnectEvent>(EventEnum.CONNECT_ERROR, OnConnectEvtHandle);
		// tips事件
		EventDispatcher.instance.AddEventListener<string>(EventEnum.SHOW_TIPS, OnShowTips);

		//dialog事件
		EventDispatcher.instance.AddEventListener<DialogEvent>(EventEnum.SHOWING_DIALOG, OnShowDialog);
		EventDispatcher.instance.AddEventListener<DialogEvent>(EventEnum.NOT_SELECTED_DIALOG, OnNotSelectedDialog);

		// item tips 事件
		EventDispatcher.instance.AddEventListener<ItemTipsData>(EventEnum.SHOW_ITEM_TIPS, OnShowItemTips);

		// 踢下线
		EventDispatcher.instance.AddEventListener<string>("ACCOUNT_REMOTE_LOGIN", OnKicOut);

		// 银币或金币更新的时候，强制更新一遍任务管理，防止赏金通知一直不刷新
		EventDispatcher.instance.AddEventListener<int>(EventEnum.UPDATE_SILVER, OnUpdateSilver);
		// Diamond updates reuse the silver handler, so a diamond gain also plays the GetGold
		// effect.
		EventDispatcher.instance.AddEventListener<int>(EventEnum.UPDATE_DIAMOND, OnUpdateSilver);

		// 条件变化时,强制更新一次可接任务
		EventDispatcher.instance.AddEventListener(EventEnum.UPDATE_LV, OnConditionChangedHandle);
		EventDispatcher.instance.AddEventListener(EventEnum.UPDATE_GEST_PHASE, OnConditionChangedHandle);
		EventDispatcher.instance.AddEventListener(EventEnum.UPDATE_INSTANCE_STAGE_INFO, OnConditionChangedHandle);
		EventDispatcher.instance.AddEventListener(EventEnum.QUEST_COMPLATE, OnConditionChangedHandle);
		EventDispatcher.instance.AddEventListener(EventEnum.UPDATE_USE_ZONES_ITEM_INFO, OnConditionChangedHandle);
	}

	/// <summary>
	/// The flag merges repeated events. Example: UPDATE_LV and QUEST_COMPLATE in one frame start
	/// one coroutine, so CONDITION_CHANGED is dispatched once.
	/// </summary>
	private void OnConditionChangedHandle()
	{
		if (!conditionChanged)
		{
			this.mono.StartCoroutine(UpdateForCondition());
			conditionChanged = true;
		}
	}

	private void OnUpdateSilver(int change)
	{
		if (!conditionChanged)
		{
			this.mono.StartCoroutine(UpdateForCondition());
			conditionChanged = true;
		}

		// Only a positive change plays the effect; zero or negative changes just schedule the
		// refresh.
		if (change > 0)
		{
			this.effectManager.ShowEffect(GlobalEffectManager.EffectEnum.GetGold);
		}
	}
	/// <summary>
	/// True from scheduling until the coroutine resumes at end of frame.
	/// </summary>
	bool conditionChanged;

	/// <summary>
	/// The error code is not used; any answer to the one-button alert quits the application.
	/// </summary>
	void OnKicOut(string errorCode)
	{
		pellanix.ui.Alert.Show("提示", "你的账号在其他客户端登录，你被迫下线！", 1, (flag) =>
		 {
			 Application.Quit();
		 });
		Debug.LogFormat("[数据通信] 链接中断 账号在其他客户端登录");
	}

	private IEnumerator UpdateForCondition()
	{
		Debug.Log("[事件] Condition 条件发生变化");
		// Waiting for end of frame lets every condition event raised in this frame share one
		// refresh.
		yield return new WaitForEndOfFrame();
		// Cleared before the dispatch, so an event raised by a CONDITION_CHANGED listener
		// schedules a new pass instead of being lost.
		conditionChanged = false;
		EventDispatcher.instance.DispatchEvent(EventEnum.CONDITION_CHANGED);
		this.gameInfo.QuestInfo.UpdateAcceptableQuests(false);
	}

	// 连接中断不可修复的事件
	private void OnConnectEvtHandle(ConnectEvent evt)
	{
		// Fallback text for error codes other than the two handled below.
		string msg = "连接中断";
		switch (evt.errorCode)
		{
			case ConnectEvent.ErrorCode.Breaked:
				msg = "网络连接中断，请尝试重新连接";
				break;
			case ConnectEvent.ErrorCode.HeartTimeOut:
				msg = "网络信号差，请确认网络是否正常";
				break;
		}
		pellanix.ui.Alert.Show("网络错误", msg, 3, flag => {
			// Only flag 1 (the retry button) reconnects; any other value closes the alert without
			// action.
			if (flag == 1)
			{
				this.LoginManager.ReConnectGameServer();
			}
		}, "重试", "取消");
		Debug.LogFormat("[数据通信] 链接中断 errCode:{0}，errMsg:{1}", evt.errorCode, msg);
	}

	// server返回的网络错误事件
	private void OnNetErrorHandle(NetErrorEvent evt)
	{
		// Prefers the server's text; otherwise falls back to the code, e.g. ErrorCode 1003 with
		// empty ErrorStr gives "Error:1003".
		string msg = !string.IsNullOrEmpty(evt.ErrorStr) ? evt.ErrorStr : string.Format("Error:{0}", evt.ErrorCode);
		this.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UITipsView, msg);
		Debug.LogFormat("[数据通信] 返回错误 errCode:{0} errmsg:{1}", evt.ErrorCode, evt.ErrorStr);
	}

	// 显示tips
	private void OnShowTips(string msg)
	{
		this.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UITipsView, msg);
	}

	// 显示道具信息
	private void OnShowItemTips(ItemTipsData data)
	{
		// 不重复显示
		if (!pellanix.ui.UIManager.Instance.WindowIsOpen(pellanix.ui.UISettings.UIViewID.UIItemTipsView))
		{
			// While the tips window is already open, the new request and its data are dropped.
			this.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIItemTipsView, data);
		}
	}

	// 显示对话
	private void OnShowDialog(DialogEvent evt)
	{
		// Does not display anything itself; it only accepts the branch quest tied to a dialog
		// whose questID is positive.
		DialogData dialogData = this.gameInfo.DialogInfo.GetDialog(evt.id);

		// 播放对话分两种情况，一种是完成某个任务后的对话，需要接任务，一种是直接播放的对话。
		// 完成某个任务后的对话没有选项，需要接取后续
		if (dialogData.questID > 0)
		{
			this.GameModel.AcceptBranchQuestByDialogID(evt.id);
		}
	}

	// 显示未选择的对话
	private void OnNotSelectedDialog(DialogEvent evt)
	{
		DialogData dialogData = this.gameInfo.DialogInfo.GetDialog(evt.id);
		dialogManager.ShowDialog(dialogData);
		Debug.LogFormat("[对话] 有没有做出选择的对话 id:{0} name:{1}", dialogData.id, dialogData.label);
	}

	/// <summary>
	/// The atlas tag is used directly as the file name for the path lookup. An empty tag, or a load
	/// that yields null, returns without invoking act, so Unity gets no atlas for that request.
	/// </summary>
	private void OnLoadAtlas(string tag, System.Action<SpriteAtlas> act)
	{
		if (string.IsNullOrEmpty(tag))
		{
			return;
		}
		string md5 = tag;
		string path = FilePathTools.GetSpriteAtlasPath(md5);
		Debug.LogFormat("[加载图集] {0}", md5);
		pellanix.assets.AssetsManager.instance.LoadAsset<SpriteAtlas>(path, sa =>
		{
			Debug.Log("[加载图集] 完毕 {0}" + sa);
			if (sa != null)
			{
				act.Invoke(sa);
			}
		});
	}
	#endregion
}
