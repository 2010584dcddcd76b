/*
 * Shows or hides a notification dot whose meaning is set by the serialized type. Refresh asks the
 * RedDotTools check for that type and turns the Image on or off. A refresh happens every time the
 * object is enabled and on each UPDATE_REDDOT event. The event subscription runs from Awake to
 * OnDestroy, so it stays active while the object is disabled.
 */
using pellanix;
using pellanix.events;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RedDot : MonoBehaviour
{
    /// <summary>
    /// Unity serializes enum fields by their numeric value, so reordering or inserting members
    /// changes which type existing prefabs point to.
    /// </summary>
    public enum RedDotType
    {
        NULL = 0,
        Gest,                           //功法
        Pet,                            //精灵
        Maill,                          //邮箱
        Equipment,                      //装备
        Home,                           //家园
        Contest,                        //军团赛
        Tower,                          //通天塔
        TrainingRoom,                   //闭口区打坐
        Refine,                         //炼化
        DrugGarden,                     //药园
        QiYu,                           //机缘
        Package,                        //背包
    }

    [SerializeField]
    private RedDotType type;

    private Image redDot;

    /// <summary>
    /// Toggles only the Image's enabled flag, so the component keeps running and listening while it
    /// is hidden.
    /// </summary>
    public bool Show {
        get {
            return redDot.enabled;
        }
        set {
            redDot.enabled = value;
        }
    }

    void Awake() {
        redDot = GetComponent<Image>();
        EventDispatcher.instance.AddEventListener("UPDATE_REDDOT", OnUpdateHandle);
    }

    void OnDestroy() {
        EventDispatcher.instance.RemoveEventListener("UPDATE_REDDOT", OnUpdateHandle);
    }

    /// <summary>
    /// Awake has already cached redDot, because Awake runs before the first OnEnable.
    /// </summary>
    public void OnEnable() {
        Refresh();
    }

    private void OnUpdateHandle() {
        Refresh();
    }

    private void Refresh() {
        bool show = false;
        // NULL and any unmatched type fall to default, which leaves the dot hidden.
        switch (type) {
            case RedDotType.Gest:
                //功法
                show = RedDotTools.HasRedDotInGest();
                break;

            case RedDotType.Pet:
                //精灵
                show = RedDotTools.HasRedDotInPet();
                break;

            case RedDotType.Maill:
                //邮箱
                show = RedDotTools.HasRedDotInMail();
                break;

            case RedDotType.Equipment:
                //装备
                show = RedDotTools.HasRedDotInEquipment();
                break;

            case RedDotType.Home:
                //家园
                show = RedDotTools.HasRedDotInHome();
                break;

            case RedDotType.Tower:
                //通天塔
                show = RedDotTools.HasRedDotInTower();
                break;

            case RedDotType.Contest:
                //军团赛
                show = RedDotTools.HasRedDotInContest();
                break;

            case RedDotType.TrainingRoom:
                //修炼室打坐
                show = RedDotTools.HasRedDotInTrainingRoom();
                break;

            case RedDotType.DrugGarden:
                //药园
                show = RedDotTools.HasRedDotInDrugGarden();
                break;

            case RedDotType.Refine:
                //炼化
                show = RedDotTools.HasRedDotInRefine();
                break;

            case RedDotType.QiYu:
                //机缘
                show = RedDotTools.HasRedDotInQiYu();
                break;

            case RedDotType.Package:
                //背包
                show = RedDotTools.HasRedDotInPackage();
                break;

            default:
                break;
        }
        Show = show;
    }
}
