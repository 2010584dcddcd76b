/*
 * Carries one floating combat-text entry. The constructor sets white text, no background, Body
 * position unless one is given, Normal damage type and no state picture. All fields stay public
 * for later changes.
 */
using UnityEngine;

public class HudInfo
{
	public HUDType HudType;
	public string Content;
	public Color FontColor;
	public bool ShowFontBg;

    public VFXPos ShowPos;
    public string HudStatePic;
    public DmgTextType DmgType;

    public HudInfo(HUDType hudTp, string content, VFXPos pos = VFXPos.Body)
    {
        this.HudType = hudTp;
        this.Content = content;
        this.FontColor = Color.white;
        this.ShowFontBg = false;
        this.ShowPos = pos;
        this.DmgType = DmgTextType.Normal;
        this.HudStatePic = string.Empty;
    }
}
