/*
 * List entry for a zone place that shows its name and a red dot from RedDotTools. On click it
 * looks up the place's enter condition. When that condition exists and fails, the failure message
 * is shown as a tip; a passing or missing condition does nothing here.
 */
using cfg;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;

public class UIZonesPlaceItem : MonoBehaviour, IPointerClickHandler
{
    public Text     NameText;

    public Toggle Toggle;
    public Image RedImg;
    [HideInInspector]
    public ZonesPlaceDefine Data;

    void Awake () {


    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Data != null)
        {
            ConditionDefine cond = GameMainManager.instance.config.GetConditionByID(Data.EnterCond) as ConditionDefine;
            string result;
            if (cond != null &&
                !cond.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo, GameMainManager.instance.config, out result))
            {
                Tips.Show(result);
            }
        }
    }

    public void SetData(ZonesPlaceDefine data)
    {
        Data = data;
        this.name = string.Format("Place_{0}", data.ID);
        NameText.text = data.Name;

        // Refreshed on every SetData, so a reused entry never keeps an old red dot.
        RedImg.gameObject.SetActive(RedDotTools.HasRedDotInZonesPlace(data.ID));
    }
}
