/*
 * Shows one stage entry: it stores the stage definition, sets the label to the stage name, and
 * maps the given state onto the toggle's interactivity, the passed tag and the toggle's on value.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;

public class UIInstanceCommonItem : MonoBehaviour {
    public enum State {
        Null,
        Pass,
        Open,
        Lock
    }

    public Toggle Toggle;
    public Text Label;
    public GameObject PassStateTag;

    public cfg.ZoneStageDefine Data;

	public void SetData(cfg.ZoneStageDefine cp, State state) {
        Data = cp;
        Label.text = cp.Name;
        // State.Null matches no case, so the toggle and tag keep whatever a previous call set.
        switch (state) {
            case State.Pass:
                Toggle.interactable = false;
                PassStateTag.SetActive(true);
                Toggle.isOn = false;
                break;
            case State.Open:
                Toggle.interactable = true;
                PassStateTag.SetActive(false);
                Toggle.isOn = true;
                break;
            case State.Lock:
                Toggle.interactable = false;
                PassStateTag.SetActive(false);
                Toggle.isOn = false;
                break;
        }
    }
}
