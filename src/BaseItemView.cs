/*
 * A base row view whose empty virtual hooks let subclasses take data, refresh and react to
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;
using pellanix;
using DG.Tweening;

public class BaseItemView : MonoBehaviour
{
    public virtual void SetData(object data) { }

    public virtual void UpdateUI() { }

    public virtual void OnSelected(bool isSelected)
    {

    }
}
