/*
 * Fills a stage entry from runtime stage data. It sets the name and star display, and greys the
 * image and name panel by state. It then loads the actor's role sprite. The data is kept so
 * handlers can read it back through GetData.
 */
using UnityEngine;
using UnityEngine.UI;
using NetBasic;
using Game.Data;
using pellanix;
using cfg;

public class UIInstanceItem : MonoBehaviour {
    public Toggle Toggle;
    public Text Label;
    public SpriteImage Image;
    public UIStarCtr StarCtr;
    public GrayImage NamePanel;

    private StageInfoData.StageData Data;

	public void SetData(StageInfoData.StageData data) {
        this.Data = data;
        Label.text = data.Name;
        StarCtr.SetData(data.StarCount, 3);
        // Open and passed stages look and behave the same; only locked ones are greyed and cannot
        // be toggled.
        switch (data.state) {
            case StageInfoData.StageData.State.Open:
            case StageInfoData.StageData.State.Pass:
                Toggle.interactable = true;
                Image.SetGray(false);
                NamePanel.SetGray(false);
                break;
            case StageInfoData.StageData.State.Lock:
                Toggle.interactable = false;
                Image.SetGray(true);
                NamePanel.SetGray(true);
                break;
        }
        // Every state ends unselected, so a rebuilt list starts with no stage chosen.
        Toggle.isOn = false;

        // The sprite lookup runs only when an image is wired up.
        if (Image != null) {
            ActorsDefine actor = Singleton<GameMainManager>.instance.config.GetActorsByID(data.ActorID);
            if (!string.IsNullOrEmpty(actor.Texture)) {
                string path = FilePathTools.GetRoleSpritePath(actor.Texture);
                Image.SetPath(path);
            }
        }
    }

    public StageInfoData.StageData GetData() {
        return Data;
    }
}
