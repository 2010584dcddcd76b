/*
 * A number chooser: shows num in numText, the add and sub buttons step it within min..max, and
 * every change of num is announced through onChangeValue.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CounterControler : MonoBehaviour
{
    [Serializable]
    public class ChangeValueEvent : UnityEvent<int> { }

    public Text numText;
    public int min = 0;
    public int max = 99;
    public ChangeValueEvent onChangeValue = new ChangeValueEvent();

    private int _num;

    public int num
    {
        get { return _num; }
        set
        {
            _num = value;
            if (numText != null)
            {
                numText.text = _num.ToString();
            }
            onChangeValue.Invoke(_num);
        }
    }

    public void OnClickAdd()
    {
        if (num < max)
        {
            num = num + 1;
        }
    }

    public void OnClickSub()
    {
        if (num > min)
        {
            num = num - 1;
        }
    }
}
