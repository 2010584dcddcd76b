/*
 * Fills an elite stage entry with the stage name and loads the role sprite of the stage's actor
 * into the image.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using pellanix;

public class UIInstanceElitesItem : MonoBehaviour {
    public Text Label;
    public SpriteImage Image;
    public Toggle Toggle;

    public cfg.ZoneStageDefine Data;

	public void SetData(cfg.ZoneStageDefine cp) {
        Data = cp;
        Label.text = cp.Name;

        ActorsDefine actor = Singleton<GameMainManager>.instance.config.GetActorsByID(cp.ActorID, null);
        // An actor with an empty texture leaves the image as it was.
        if (!string.IsNullOrEmpty(actor.Texture)) {
            string path = FilePathTools.GetRoleSpritePath(actor.Texture);
            Image.SetPath(path);
        }
    }
}
