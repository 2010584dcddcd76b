/*
 * Base of the on-screen debug consoles (OnGUI): the scroll position of their list, the window
 * widths taken from the screen, a wrapping text style and a full-width button.
 */
using UnityEngine;

namespace pellanix.debug
{
    class ConsoleBase : MonoBehaviour
    {
        private GUIStyle textStyle;

        protected Vector2 ScrollPosition { get; set; }

        protected float MainWindowFullWidth
        {
            get { return Screen.width; }
        }

        protected float MainWindowWidth
        {
            get { return Screen.width - 30; }
        }

        protected GUIStyle TextStyle
        {
            get
            {
                if (textStyle == null)
                {
                    textStyle = new GUIStyle();
                    textStyle.wordWrap = true;
                }
                return textStyle;
            }
        }

        protected virtual void Awake()
        {
        }

        protected bool Button(string label)
        {
            return GUILayout.Button(label, GUILayout.MaxWidth(MainWindowWidth));
        }
    }
}
