/*
 * The stage the dialog's portraits stand on, with a backdrop image (BG) in front of the scene that DialogManager
 * tints: clear when the dialog has its own background picture, dark when it has none.
 */
using Fungus;
using UnityEngine.UI;

public class CustomStage : Stage
{
    public Image BG;
}
