/*
 * Opens the UI window chosen by viewID when the button on the same object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using pellanix.ui;

[RequireComponent(typeof(Button))]
public class OpenViewButton : MonoBehaviour {
    public UISettings.UIViewID viewID;

    private Button btn;

    void Awake() {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClickHandle);
    }

    void OnDestroy() {
        // Removes every listener on the button, including any added by other scripts.
        btn.onClick.RemoveAllListeners();
    }

    void OnClickHandle() {
        UIManager.Instance.OpenWindow(viewID);
    }
}
