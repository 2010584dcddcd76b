/*
 * Needs a BoxCollider2D on the sprite. On Awake it subscribes click and drag handlers through
 * UIEvents, and the handlers log the object's name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(BoxCollider2D))]
public class SpriteButton : MonoBehaviour
{
    float _sensitive = 0.3f;
    private bool _pressed;
    private float _temp;
    private Vector2 _downPos;
    void Awake()
    {
        UIEvents.Listen(gameObject).onClick = delegate (GameObject go)
        {
            Debug.Log("onClick" + gameObject.name);
        };
        UIEvents.Listen(gameObject).onDrag = delegate (GameObject go, PointerEventData eventData)
        {
            Debug.Log("onDrag" + gameObject.name);
        };
    }
}
