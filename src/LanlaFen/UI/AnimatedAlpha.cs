/*
 * Copies a 0 to 1 alpha field into a CanvasGroup every LateUpdate, adding one if missing, so
 * animations can drive opacity through the field, in edit mode too.
 */
using UnityEngine;

namespace LanlaFen.UI
{
    [ExecuteInEditMode]
    [AddComponentMenu("UIExtension/Tween/Spring Position")]
    public class AnimatedAlpha : MonoBehaviour
    {
        private CanvasGroup cg;

        [Range(0f, 1f)]
        public float alpha = 1f;

        private void OnEnable()
        {
            cg = gameObject.GetComponent<CanvasGroup>();
            if (cg == null)
            {
                cg = gameObject.AddComponent<CanvasGroup>();
            }
        }

        private void LateUpdate()
        {
            cg.alpha = alpha;
        }
    }
}
