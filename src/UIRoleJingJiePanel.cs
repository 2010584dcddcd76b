/*
 * Fills one UIRoleJingJieItem per gest phase, choosing the slot from the phase type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game;
using Game.Data;

public class UIRoleJingJiePanel : MonoBehaviour
{
    public UIRoleJingJieItem[] items;

    public void SetData(IEnumerable<GestPhaseData> list)
    {
        foreach (GestPhaseData gp in list)
        {
            // Types count from 1: with four items, types 1 to 4 go to items 0 to 3 and higher
            // types are skipped.
            if ((int)gp.Type < items.Length + 1)
            { 
                items[(int)(gp.Type) - 1].SetData(gp);
            }
        }
    }
}
