/*
 * Shows a star rating with the Image components of the direct children, collected once in Awake in
 * child order. One SetData overload also hides stars past a maximum; the other only swaps sprites
 * and leaves visibility alone.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIStarCtr : MonoBehaviour {

    public Sprite fullSprite;
    public Sprite emptySprite;

    List<Image> list = new List<Image>();

    void Awake()
    {
        var len = transform.childCount;
        for (int i = 0; i < len; i++)
        {
            var img = transform.GetChild(i).GetComponent<Image>();
            if (img != null)
            {
                list.Add(img);
            }
        }
    }

    /// <summary>
    /// 自动增加，并带最大星数
    /// </summary>
    public void SetData(int num, int max)
    {
        for (var i = 0; i < list.Count; i++)
        {
            // Every star is activated first, so a larger max than last time shows stars that were
            // hidden before. Example: num 2 and max 4 with 5 children give stars 0–1 full, 2–3
            // empty and 4 hidden.
            list[i].gameObject.SetActive(true);
            if (i < num)
            {
                list[i].sprite = fullSprite;
            }
            else if (i < max)
            {
                list[i].sprite = emptySprite;
            }
            else
            {
                list[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 固定增加，防止闪烁
    /// </summary>
    public void SetData(int num)
    {
        for (var i = 0; i < list.Count; i++)
        {
            // Visibility is never changed here, so stars hidden by the other overload stay hidden.
            if (i < num)
            {
                list[i].sprite = fullSprite;
            }
            else
            {
                list[i].sprite = emptySprite;
            }
        }
    }
}
