/*
 * Provides a test popup that sets up a one-on-one contest battle. Two dropdowns pick a friend and
 * an enemy from the player's own default hero or any configured actor. The attributes and equipped
 * gests and pets of each pick are shown as rich text. The parallel actors and options lists are
 * built on the first show, and after that a dropdown index is used to read actors directly.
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

public class UITestBattleViewCtr : UIBaseViewCtr
{
	public Dropdown friendDropDown;
	public Text friendText;

	public Dropdown enemyDropDown;
	public Text enemyText;


	/// <summary>
	/// Kept parallel to options: the entry at index 0 is null, standing for the player's default
	/// hero, and the entry at index i + 1 is config actor i.
	/// </summary>
	List<ActorsDefine> actors;
	List<string> options;
	HeroData friendSelected;
	HeroData enemySelected;

	public override UIViewData viewData
	{
		get
		{
			if(_viewData == null)
			{
				_viewData = new UIViewData()
				{
					id = UISettings.UIViewID.UITestBattleView,
					type = UISettings.UIViewType.PopUp,
					colliderType = UISettings.UIWindowColliderType.SemiTransparent,
					colliderMode = UISettings.UIWindowColliderMode.TouchClose,
				};
			}
			return _viewData;
		}
	}

	protected override void StartShowWindow (object[] data)
	{
		// The lists are built once and reused on later shows. Only the dropdown options and the
		// two selections are reset on each show.
		if(actors == null)
		{
			actors = new List<ActorsDefine>();
			// This null placeholder lines up with the first option, the player's name, so that
			// dropdown index 0 maps to the default hero.
			actors.Add(null);
			options = new List<string>();
			options.Add("<color=#ff3353>0:" + Singleton<GameMainManager>.instance.userData.Name + "</color>");
			var tmp = Singleton<GameMainManager>.instance.config.Actors;
			for (int i = 0; i < tmp.Count; i++)
			{
				var item = tmp[i];
				actors.Add(item);
				options.Add(string.Format("{0}:{1}", item.ID, item.Name));
			}
		}

		friendDropDown.ClearOptions();
		enemyDropDown.ClearOptions();

		friendDropDown.AddOptions(options);
		enemyDropDown.AddOptions(options);

		// Both sides start as the player's default hero on every show.
		friendSelected = Singleton<GameMainManager>.instance.userData.defaultHero;
		enemySelected = Singleton<GameMainManager>.instance.userData.defaultHero;

		UpdateUI();
	}

	/// <summary>
	/// A null entry means the default hero. Any other entry creates a fresh HeroData from the actor
	/// config each time it is chosen.
	/// </summary>
	public void OnFriendValueChangeHandle(int index)
	{
		var item = actors[index];
		if(item == null)
		{
			friendSelected = Singleton<GameMainManager>.instance.userData.defaultHero;
		}
		else
		{
			friendSelected = HeroData.Create(item);
		}
		UpdateUI();
	}

	public void OnEnemyValueChangeHandle(int index)
	{
		var item = actors[index];
		if(item == null)
		{
			enemySelected = Singleton<GameMainManager>.instance.userData.defaultHero;
		}
		else
		{
			enemySelected = HeroData.Create(item);
		}
		UpdateUI();
	}

	/// <summary>
	/// The view is closed first, then the battle starts with data built from the two stored
	/// selections, which closing does not clear.
	/// </summary>
	public void OnClickGoToBattle()
	{
		OnClickClose();
		Singleton<GameMainManager>.instance.GoToBattle(GetBattleData());
	}

	void UpdateUI()
	{
		friendText.text = GetAttributeText(friendSelected);
		enemyText.text = GetAttributeText(enemySelected);
	}

	/// <summary>
	/// Only non-zero attributes are listed. After them come six gest slots, at positions 1 to 6,
	/// where an empty slot prints a placeholder, and three pet slots, at positions 1 to 3, where an
	/// empty slot prints nothing.
	/// </summary>
	string GetAttributeText(HeroData data)
	{
		var str = string.Empty;
		var itor = data.Attribute.AttributeValues;
		foreach (var item in itor)
		{
            if(item.Value != 0) str += string.Format("<color=#ff3353>{0}</color>:{1} ", item.Name, item.Value);
		}

		str += "\n";
		str += "装备武功：";
		for (int i = 0; i < 6; i++)
		{
			var gestData = data.GetGestByPos(i+1);
            if (gestData != null) {
				str += string.Format("[<color=#ff3353>{0}</color> Lv:{1} Layer:{2}]", gestData.Name, gestData.GestLv,gestData.GestLayer);
			}
			else
			{
				str += "[普攻]";
			}
		}

		str += "\n";
		str += "装备内功：";
		for (int i = 0; i < 3; i++)
		{
			var petData = data.GetPetByPos(i+1);
            if (petData != null) {
				str += string.Format("[<color=#ff3353>{0}</color> Lv:{1} 阶:{2} 层:{3}]", petData.Name, petData.Lv,petData.Rank,petData.Layer);
			}
		}

		return str;
	}

	/// <summary>
	/// Builds a Contest battle with one hero on each side. The friend and the enemy are given
	/// different instance IDs, 1000 and 2000, which keeps them apart even when both sides hold the
	/// same hero.
	/// </summary>
	BattleBaseData GetBattleData()
	{
		var data = new BattleBaseData();
		data.BattleType = BattleType.Contest;
		var list0 = data.FriendsList;
        var hero = new BattleHeroData(friendSelected);
        hero.InstanceID = 1000;
        list0.Add(hero);
		var list1 = data.EnemyList;

        var hero1 = new BattleHeroData(enemySelected);
        hero1.InstanceID = 2000;
        list1.Add(hero1);
		return data;
	}
}
