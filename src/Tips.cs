/*
 * Formats game data into rich-text lines and broadcasts them as a "SHOW_TIPS" event through the
 * shared event dispatcher.
 */
using Game;
using Game.Data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{
    public static void Show(string str)
    {
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<string>("SHOW_TIPS", str);
    }

    public static void Show(AttributeList abl)
    {
        string str = string.Empty;
        foreach(AttributeData ad in abl.AttributeValues)
        {
            // Zero values are skipped. Positive values get a "+" and green, while negative ones
            // are red and carry the number's own minus sign, so Value 5 yields
            // "<color=#44e8f7>Name</color> <color=#06FF00>+5</color>" and a newline.
            if (ad.Value != 0)
            {
                string operate = ad.Value <= 0 ? string.Empty : "+";
                string color0 = ad.Value <= 0 ? "#ff0000" : "#06FF00";
                str += string.Format("<color={3}>{0}</color> <color={4}>{2}{1}</color>",
                    ad.Name, ad.Value, operate, "#44e8f7", color0) + "\n";
            }

        }
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<string>("SHOW_TIPS", str);
    }
    public static void Show(List<EquipData> list)
    {
        string str = string.Empty;
        foreach (EquipData ed in list)
        {
            // Every equipment entry shows a count of 1. An empty list dispatches an empty string.
            str += string.Format("<color={2}>{0}</color> x{1}\n",
                    ed.Name, 1, "#44e8f7") ;

        }
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<string>("SHOW_TIPS", str);
    }
    public static void Show(List<PropsData> list)
    {
        string str = string.Empty;
        foreach (PropsData ed in list)
        {
            str += string.Format("<color={2}>{0}</color> x{1}\n",
                    ed.Name, ed.Count, "#44e8f7");

        }
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<string>("SHOW_TIPS", str);
    }
}
