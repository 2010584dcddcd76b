/*
 * A filter button that can be toggled and that holds an equipment type and a quality value set by
 * its owner. Awake uses the child named Image as the selection marker and hides it. Each click
 * flips that marker first and then passes this button to the handler from SetHandle, so the
 * handler sees the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FilterBtn : MonoBehaviour
{

    int equipType;
    int equipQua;

    void Awake()
    {
        choose = transform.Find("Image").gameObject;
        SetChoose(false);
        transform.GetComponent<Button>().onClick.AddListener(()=>
        {
            choose.SetActive(!choose.activeSelf);
            if (clickAction != null)
            {
                clickAction(this);
            }
        });
    }
    public void SetType(int type)
    {
        this.equipType = type;
    }
    public int GetType()
    {
        return this.equipType;
    }
    public void SetQua(int qua)
    {
        this.equipQua = qua;
    }
    public int GetQua()
    {
        return this.equipQua;
    }
    private Action<FilterBtn> clickAction;
    public void SetHandle(Action<FilterBtn> h)
    {
        clickAction = h;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    private GameObject choose;
    public bool IsChoose()
    {
        return choose.activeSelf;
    }

    public void SetChoose(bool isc)
    {
        choose.SetActive(isc);
    }
}
