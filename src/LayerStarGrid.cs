/*
 * Lights a row of StarItem children to show a passive layer count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LayerStarGrid : MonoBehaviour {

    private List<StarItem> _starItemList = new List<StarItem>();
    void Awake()
    {
        // Expects one child named star plus each number from MIN_PASSIVE_LAYER to
        // MAX_PASSIVE_LAYER, stored in that order.
        for (int i = GameDef.MIN_PASSIVE_LAYER; i <= GameDef.MAX_PASSIVE_LAYER; ++i)
        {
            StarItem starItem = transform.Find("star" + i).GetComponent<StarItem>();
            _starItemList.Add(starItem);
        }
    }

    public void ShowStarLight(int layer)
    {
        for (int i = 0; i < _starItemList.Count; ++i)
        {
            // Index i stands for layer i+1; for example, ShowStarLight(2) lights items 0 and 1 and
            // switches off the rest.
            if (i + 1 <= layer)
            {
                _starItemList[i].SwitchShow(true);
            }
            else
            {
                _starItemList[i].SwitchShow(false);
            }
        }
    }
}
