/*
 * Displays one gest entry as an item cell, with name, level text, an equipped marker and level-up
 * or learn buttons. Buttons start hidden in Awake and are wired to raise OnLvUpHandle or
 * OnLearnHandle with the cell's data at click time. SetData then shows or hides each optional
 * widget according to whether the gest is learned (InstanceID > 0), not learned, or null. Every
 * widget reference is optional and null-checked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using Game.UI;
using Game.Data;
using cfg;

public class UIGestCell: ItemCell
{
    public Text levelLabel;
    public Text nameLabel;
    public Image equipedImg;
	
	public Button lvUpBtn;
    public Button learnBtn;

	public Action<GestData> OnLearnHandle;
	public Action<GestData> OnLvUpHandle;
	
	public override void Awake()
	{
        base.Awake();

        // Insets the icon by 10% on each side of the cell.
        IconImg.rectTransform.anchorMin = new Vector2(0.1f, 0.1f);
        IconImg.rectTransform.anchorMax = new Vector2(0.9f, 0.9f);
		
		if(equipedImg != null)
		{
			equipedImg.gameObject.SetActive(false);
		}
		
		if(lvUpBtn != null)
		{
			lvUpBtn.gameObject.SetActive(false);
		}
		
		if(learnBtn != null)
		{
			learnBtn.gameObject.SetActive(false);
		}
		
		if(lvUpBtn != null)
		{
			lvUpBtn.onClick.AddListener(()=>
			{
				if(OnLvUpHandle != null)
				{
					// Reads the cell's data when clicked, not when wired, so the handler always
					// receives the gest last passed to SetData.
					OnLvUpHandle(data as GestData);
				}
			});
		}
		if(learnBtn != null)
		{
			learnBtn.onClick.AddListener(()=>
			{
				if(OnLearnHandle != null)
				{
					OnLearnHandle(data as GestData);
				}
			});
		}
	}
	
	public void SetData(GestData data)
	{
		// The object name is suffixed with TypeID, or ends in "Gest_" alone for a null gest.
		name = "Gest_" + (data != null ? data.TypeID.ToString() : string.Empty);
		
		if(lvUpBtn != null)
		{
			// Hidden before the base update so an unlearned or null gest never keeps the button
			// from a previous gest.
			lvUpBtn.gameObject.SetActive(false);
		}
		
		base.SetData(data);
		
		if(equipedImg != null)
		{
			equipedImg.gameObject.SetActive(false);
		}
		
		if(data != null)
		{
			if(nameLabel != null)
			{
				nameLabel.text = data.Name;
			}

			if(data.InstanceID > 0)
			{
				if(levelLabel != null)
				{
					// Shows current over max, such as "3/10"; a MaxLv of 0 leaves the label empty.
					if(data.MaxLv > 0)
					{
						levelLabel.text = string.Format("{0}/{1}", data.GestLv, data.MaxLv);
					}
					else
					{
						levelLabel.text = string.Empty;
					}
				}

				if(equipedImg != null)
				{
					equipedImg.gameObject.SetActive(data.Pos > 0);
				}
				
				if(lvUpBtn != null)
				{
					// Level-up is offered only while GestLv is below MaxLv.
					lvUpBtn.gameObject.SetActive( data.GestLv < data.MaxLv);
				}
				
				SetLearnedState(true);
			}
			else // 未學
			{
				if(levelLabel != null)
				{
					levelLabel.text = string.Format("{0}/{1}", 0, 0);
				}
				
				SetLearnedState(false);
			}
		}
		else
		{
			if(nameLabel != null)
			{
				nameLabel.text = "普攻";
			}
			if(levelLabel != null)
			{
				levelLabel.text = string.Empty;
			}
			
			if(equipedImg != null)
			{
				equipedImg.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Unlearned gests show the learn button and are grayed; learned ones hide it and are shown in
	/// color.
	/// </summary>
	private void SetLearnedState(bool isLearned)
	{
		if(learnBtn != null)
		{
			learnBtn.gameObject.SetActive(!isLearned);
		}
		
		SetGray(!isLearned);
	}
	
	/// <summary>
	/// Keeps the background as the first child so it is drawn behind the other cell parts.
	/// </summary>
	protected override void UpdateSibling()
	{
		if(BGImg != null)
		{
			BGImg.transform.SetSiblingIndex(0);
		}
	}
}
