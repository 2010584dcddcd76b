/*
 * Fills the level-up comparison panels, each showing a building's stats at the from and to level
 * IDs side by side.
 */
using Game;
using Game.Data;
using pellanix;
using pellanix.ui;

using UnityEngine;
using UnityEngine.UI;

public class UIHomeLvUpGardenPanel : MonoBehaviour
{
    public Text[] timeAdditionTexts;
    public Text[] unlockTexts;

    /// <summary>
    /// Index 0 of each text array is the row label, 1 the from value and 2 the to value. All six
    /// texts are blanked first, so they stay empty for other building types or when either level is
    /// missing from config.
    /// </summary>
    public void SetData(HomeBuildingType type, int from, int to)
    {
        timeAdditionTexts[0].text = string.Empty;
        timeAdditionTexts[1].text = string.Empty;
        timeAdditionTexts[2].text = string.Empty;

        unlockTexts[0].text = string.Empty;
        unlockTexts[1].text = string.Empty;
        unlockTexts[2].text = string.Empty;

        if (type == HomeBuildingType.DrugGarden)
        {
            cfg.HerbalGardenDefine fromDefine = GameMainManager.instance.config.GetHerbalGardenByID(from);
            cfg.HerbalGardenDefine toDefine = GameMainManager.instance.config.GetHerbalGardenByID(to);

            if (toDefine != null && fromDefine != null)
            {
                timeAdditionTexts[0].text = "种植速度加快";
                // The stored value is divided by 100 before the percent sign is added, so 2500
                // shows as 25%.
                timeAdditionTexts[1].text = string.Format("{0}%", fromDefine.ReduceTimePer / 100);
                timeAdditionTexts[2].text = string.Format("{0}%", toDefine.ReduceTimePer / 100);

                unlockTexts[0].text = "可种植区域";
                // Grid is the slot count at that level, shown as the from and to values.
                unlockTexts[1].text = string.Format("{0}", fromDefine.Grid);
                unlockTexts[2].text = string.Format("{0}", toDefine.Grid);
            }
        }
        else if (type == HomeBuildingType.Refine)
        {
            // The refinery reads the smelter table with the same from and to IDs and fills the
            // same layout.
            cfg.SmelterDefine fromDefine = GameMainManager.instance.config.GetSmelterByID(from);
            cfg.SmelterDefine toDefine = GameMainManager.instance.config.GetSmelterByID(to);

            if (toDefine != null && fromDefine != null)
            {
                timeAdditionTexts[0].text = "熔炼速度加快";
                timeAdditionTexts[1].text = string.Format("{0}%", fromDefine.ReduceTimePer / 100);
                timeAdditionTexts[2].text = string.Format("{0}%", toDefine.ReduceTimePer / 100);

                unlockTexts[0].text = "可熔炼区域";
                unlockTexts[1].text = string.Format("{0}", fromDefine.Grid);
                unlockTexts[2].text = string.Format("{0}", toDefine.Grid);
            }
        }
    }
}

public class UIHomeLvUpPracticeRoomPanel : MonoBehaviour
{
    public Text[] fromTexts;
    public Text[] toTexts;

    /// <summary>
    /// Rows 0 to 2 are Exp, XiuWei and LingWu, and each value is multiplied by 60 before the
    /// per-hour suffix, so 5 displays as 300. Both levels must exist; otherwise all six texts are
    /// cleared.
    /// </summary>
    public void SetData(int from, int to)
    {
        cfg.TrainingRoomDefine fromDefine = GameMainManager.instance.config.GetTrainingRoomByID(from);
        cfg.TrainingRoomDefine toDefine = GameMainManager.instance.config.GetTrainingRoomByID(to);

        if (toDefine != null && fromDefine != null)
        {
            fromTexts[0].text = string.Format("{0}/小时", fromDefine.Exp * 60);
            toTexts[0].text = string.Format("{0}/小时", toDefine.Exp * 60);

            fromTexts[1].text = string.Format("{0}/小时", fromDefine.XiuWei * 60);
            toTexts[1].text = string.Format("{0}/小时", toDefine.XiuWei * 60);

            fromTexts[2].text = string.Format("{0}/小时", fromDefine.LingWu * 60);
            toTexts[2].text = string.Format("{0}/小时", toDefine.LingWu * 60);
        }
        else
        {
            fromTexts[0].text = string.Empty;
            toTexts[0].text = string.Empty;

            fromTexts[1].text = string.Empty;
            toTexts[1].text = string.Empty;

            fromTexts[2].text = string.Empty;
            toTexts[2].text = string.Empty;
        }
    }
}
