/*
 * Wraps a UI Image so that setting its sprite also handles visibility, size and aspect, and so it
 * can swap to a shared grayscale material. The Sprite setter makes the image transparent for a
 * null sprite instead of disabling it. SetGray switches between two materials held in static
 * fields, so all instances share them.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image))]
public class GrayImage : MonoBehaviour
{
    [HideInInspector]
    public bool isSetNativeSize;

    private Image _img;
    /// <summary>
    /// Cached on first use, so members can be called before or after Awake.
    /// </summary>
    private Image img {
        get {
            if (_img == null) {
                _img = GetComponent<Image>();
            }
            return _img;
        }
    }

    public Sprite Sprite {
        get {
            return img.sprite;
        }
        set {
            img.sprite = value;
            // Alpha 1 for a real sprite and alpha 0 for null, which keeps the Image enabled but
            // invisible.
            if (value != null) {
                img.color = new Color(1f, 1f, 1f, 1f);
            }
            else {
                img.color = new Color(1f, 1f, 1f, 0f);
            }
            // Runs only when the hidden isSetNativeSize flag is set, before aspect preservation is
            // turned on.
            if (isSetNativeSize) {
                img.SetNativeSize();
            }
            
            img.preserveAspect = true;
        }
    }

    /// <summary>
    /// Static: it captures the material of the first instance that asks while not gray, and every
    /// instance restores to it.
    /// </summary>
    private static Material _matColor;
    private Material MatColor {
        get {
            // The check against _matGray stops the gray material from being captured as the color
            // one.
            if (_matColor == null && img != null && img.material != _matGray) {
                _matColor = img.material;
            }
            return _matColor;
        }
    }

    private static Material _matGray;
    private Material MatGray {
        get {
            if (_matGray == null) {
                // Built once from the "Custom/Gray" shader with _Amount at 1 and shared by all
                // instances.
                _matGray = new Material(Shader.Find("Custom/Gray"));
                _matGray.SetFloat("_Amount", 1.0f);
            }
            return _matGray;
        }
    }

    /// <summary>
    /// Enabling or disabling the component also shows or hides the Image.
    /// </summary>
    private void OnEnable() {
        img.enabled = true;
    }

    private void OnDisable() {
        img.enabled = false;
    }

    /// <summary>
    /// A sprite-less image goes through the setter, so it starts transparent.
    /// </summary>
    void Awake() {
        if (img.sprite == null) {
            Sprite = null;
        }
    }

    public void SetGray(bool isGray) {
        if (isGray) {
            img.material = MatGray;
        }
        else {
            img.material = MatColor;
        }
    }
}
