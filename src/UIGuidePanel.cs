/*
 * Fills a guide dialog with a speaker name, a line of text and a portrait. The four-argument
 * overload loads the portrait by sprite name from an atlas, and the three-argument one loads it by
 * path. Each overload casts spriteImg to the matching image subclass.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGuidePanel : MonoBehaviour
{
    public Text nameText;
    public Text dialogText;
    public GrayImage spriteImg;

    public void SetData(string name, string dialog, string spriteName, string spriteAtlasName)
    {
        var tempImage = spriteImg as SpriteAtlasImage;
        tempImage.SetSpriteName(spriteName, spriteAtlasName);
        nameText.text = name;
        dialogText.text = dialog;
    }

    public void SetData(string name, string dialog, string imgPath)
    {
        var tempImage = spriteImg as SpriteImage;
        tempImage.SetPath(imgPath);
        nameText.text = name;
        dialogText.text = dialog;
    }
}
