/*
 * Carries an event type string plus an optional argument array; the single-argument constructor
 * leaves datas null.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseEvent
{
    public string type;
    public object[] datas;


    public BaseEvent(string type)
    {
        this.type = type;
    }

    public BaseEvent(string type, params object[] datas)
    {
        this.type = type;
        this.datas = datas;
    }
}
