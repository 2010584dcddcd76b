/*
 * Click and drag callbacks set from code on any UI object: Listen adds (once) this component to
 * the object and returns it, RemoveListen takes it off again.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEvents : MonoBehaviour, IPointerClickHandler, IDragHandler
{
    public Action<GameObject> onClick;
    public Action<GameObject, PointerEventData> onDrag;

    public static UIEvents Listen(GameObject go)
    {
        return go.GetComponent<UIEvents>() ?? go.AddComponent<UIEvents>();
    }

    public static void RemoveListen(GameObject go)
    {
        UIEvents events = go.GetComponent<UIEvents>();
        if (events != null)
        {
            Destroy(events);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, eventData);
        }
    }
}
