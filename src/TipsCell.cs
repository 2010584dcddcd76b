/*
 * Shows press-and-hold tips for plain UI objects that are not item cells. A press starts a timer,
 * Update broadcasts SHOW_ITEM_TIPS after 0.1 s of unscaled time, and releasing broadcasts
 * HIDE_ITEM_TIPS. The data is either built in Start from the inspector's tips text or supplied
 * through SetData.
 */
using pellanix;
using pellanix.assets;
using pellanix.events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.U2D;

public class TipsCell : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public string tips;

    /// <summary>
    /// Item data that carries only a description. Every other member returns an empty string or 0.
    /// </summary>
    public class TipsItem : IItemCellData {
        private string desc;

        public string SpriteAtlasName {
            get {
                return string.Empty;
            }
        }

        public string SpriteName {
            get {
                return string.Empty;
            }
        }

        public string FrameName {
            get {
                return string.Empty;
            }
        }

        public float IconScale {
            get {
                return 0;
            }
        }

        public string Text {
            get {
                return string.Empty;
            }
        }

        public string Desc {
            get {
                return desc;
            }

            set {
                desc = value;
            }
        }

        public string Name {
            get {
                return string.Empty;
            }
        }
    }

    private float downTimeTag = -1f;
    private const float LONG_PRESS_TIME = 0.1f;

    protected IItemCellData data;

    /// <summary>
    /// When tips is non-empty, Start replaces any data set before it ran.
    /// </summary>
    void Start() {
        if (!string.IsNullOrEmpty(tips)) {
            data = new TipsItem() {
                Desc = tips,
            };
        }
    }

    void Update() {
        if (data != null) {
            // With no data, a press never shows tips. The timer value -1 means no press is active.
            if (downTimeTag > 0 && Time.unscaledTime - downTimeTag > LONG_PRESS_TIME) {
                EventDispatcher.instance.DispatchEvent("SHOW_ITEM_TIPS", new ItemTipsData {
                    Data = data,
                    Target = transform as RectTransform,
                    Offset = new Vector2(0, 20)
                });
                // The timer is cleared so tips are sent only once per hold.
                downTimeTag = -1f;
            }
        }
    }
    public void SetData(IItemCellData data) {
        this.data = data;
    }

    public void OnPointerDown(PointerEventData eventData) {
        downTimeTag = Time.unscaledTime;
    }

    public void OnPointerUp(PointerEventData eventData) {
        // HIDE_ITEM_TIPS is sent on every release, even if the hold was too short to show tips.
        downTimeTag = -1;
        EventDispatcher.instance.DispatchEvent("HIDE_ITEM_TIPS");
    }
}
