/*
 * Menu component that only holds a GameObjectPool field; its Start and Update have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

//菜单
public class SliderMenu : MonoBehaviour
{
    public GameObjectPool pool;

    
    private void Start()
    {

    }

    private void Update()
    {

    }
}
