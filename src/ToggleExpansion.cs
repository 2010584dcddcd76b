/*
 * Mirrors a Toggle's state onto two lists: objects in Activate are shown and objects in Deactivate
 * are hidden while the toggle is on, and the reverse while it is off. Turning it on can also bring
 * the toggle to the front.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

[RequireComponent(typeof(Toggle))]
public class ToggleExpansion : MonoBehaviour
{
    public bool ChangeSibling;
    public GameObject[] Activate;
    public GameObject[] Deactivate;

    Toggle toggle;

    void Awake()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(OnValueChange);
    }

    void Start()
    {
        // Applies the starting isOn once, so linked objects match before any click.
        OnValueChange(toggle.isOn);
    }

    void OnDestroy()
    {
        toggle.onValueChanged.RemoveAllListeners();
    }

    void OnValueChange(bool isSelected)
    {
        if (!Application.isPlaying)
        {
            return;
        }

        if (ChangeSibling)
        {
            if (isSelected)
            {
                // The last sibling draws on top in Unity UI; turning the toggle off leaves the
                // order unchanged.
                transform.SetAsLastSibling();
            }
        }

        foreach(GameObject obj in Activate)
        {
            // Null entries in the arrays are skipped.
            if (obj != null)
            {
                obj.SetActive(isSelected);
            }
        }

        foreach (GameObject obj in Deactivate)
        {
            if (obj != null)
            {
                obj.SetActive(!isSelected);
            }
        }
    }
}
