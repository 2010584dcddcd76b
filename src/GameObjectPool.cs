/*
 * Reuses copies of one template object under this transform: getIdleTarget hands out an inactive
 * copy (or a new one) switched on, resetAllTarget switches them all off, getActiveTargets lists
 * those in use. The template is never handed out itself: a template kept under the pool is hidden,
 * and each copy is named after it with its number (target0, target1...).
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectPool : MonoBehaviour
{
    public GameObject target;

    private List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        if (target != null && target.transform.parent == transform)
        {
            target.SetActive(false);
        }
    }

    public T getIdleTarget<T>() where T : Component
    {
        GameObject item = null;
        foreach (var go in items)
        {
            if (go != null && !go.activeSelf)
            {
                item = go;
                break;
            }
        }
        if (item == null)
        {
            item = Instantiate(target, transform, false);
            item.name = target.name + items.Count;
            items.Add(item);
        }
        item.SetActive(true);
        return item.GetComponent<T>() ?? item.AddComponent<T>();
    }

    public void resetAllTarget()
    {
        foreach (var go in items)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }
    }

    public List<T> getActiveTargets<T>() where T : Component
    {
        List<T> list = new List<T>();
        foreach (var go in items)
        {
            if (go != null && go.activeSelf)
            {
                T t = go.GetComponent<T>();
                if (t != null)
                {
                    list.Add(t);
                }
            }
        }
        return list;
    }
}
