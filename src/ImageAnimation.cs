/*
 * Cycles Img through Frames, showing one sprite every SwitchTime seconds and resizing the image to
 * each sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageAnimation : MonoBehaviour
{
    public Image Img;

    public Sprite[] Frames;

    int idx = 0;

    public float SwitchTime = 0.4f;

    float temp;

    void Update()
    {
        temp += Time.deltaTime;
        if(temp >= SwitchTime)
        {
            temp -= SwitchTime;
            Img.sprite = Frames[idx % Frames.Length];
            Img.SetNativeSize();
            idx++;
        }
    }
}
