/*
 * Provides a test popup that previews dialog groups from config and plays one. A group can be
 * picked in a dropdown or looked up by typing its ID. Both paths set selectedDialog and show its
 * text, and the OK button then passes the matching runtime dialog to the dialog manager.
 */
using Game.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using pellanix;
using pellanix.ui;
using cfg;

public class UITestDialogViewCtr : UIBaseViewCtr
{
	public Dropdown dropDown;
	public InputField input;
	public Text desTest;

	List<cfg.DialogGroupDefine> dialogs;
	List<string> options;

	cfg.DialogGroupDefine selectedDialog;

	public override UIViewData viewData
	{
		get
		{
			if(_viewData == null)
			{
				_viewData = new UIViewData()
				{
					id = UISettings.UIViewID.UITestDialogView,
					type = UISettings.UIViewType.PopUp,
					colliderMode = UISettings.UIWindowColliderMode.TouchClose,
					colliderType = UISettings.UIWindowColliderType.SemiTransparent,
				};
			}
			return _viewData;
		}
	}

	/// <summary>
	/// The listener is added once in Awake, and the options are rebuilt on every show.
	/// </summary>
	private void Awake()
	{
		dropDown.onValueChanged.AddListener(OnValueChanged);
	}

	protected override void StartShowWindow (object[] data)
	{
		options = new List<string>();
		dialogs = Singleton<GameMainManager>.instance.config.DialogGroup;
		foreach (var item in dialogs)
		{
			options.Add(string.Format("{0}:{1}", item.ID, item.Label));
		}
		dropDown.ClearOptions();
		dropDown.AddOptions(options);
	}

	/// <summary>
	/// Does nothing until the dropdown or a successful search has set a group.
	/// </summary>
	public void OnClickOkBtn()
	{
		if(selectedDialog == null) return;
		var dialog = Singleton<GameMainManager>.instance.gameInfo.DialogInfo.GetDialog(selectedDialog.ID);
		Singleton<GameMainManager>.instance.dialogManager.ShowDialog(dialog);
	}

	/// <summary>
	/// Text that is not a number, and an ID that is not found, both show the error text and leave
	/// selectedDialog null, so OK does nothing after a failed search.
	/// </summary>
	public void OnClickSearchBtn()
	{
		var str = input.text;
		int id = 0;
		if(!int.TryParse(str, out id))
		{
			desTest.text = "id错误";
			selectedDialog =  null;
		}
		else
		{
			selectedDialog = Singleton<GameMainManager>.instance.config.GetDialogGroupByID(id, null);
			if(selectedDialog != null)
			{
				desTest.text = selectedDialog.Dialog;
			}
			else
			{
				desTest.text = "id错误";
			}
		}
	}

	/// <summary>
	/// The dropdown index maps straight into dialogs, because the options were built from that list
	/// in the same order.
	/// </summary>
	void OnValueChanged(int index)
	{
		selectedDialog = dialogs[index];
		desTest.text = selectedDialog.Dialog;
	}
}
