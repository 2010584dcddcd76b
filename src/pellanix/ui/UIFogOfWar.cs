/*
 * Draws fog over an Image using its own pixel buffer, scaled to a fifth of the image's size and
 * filled with the image's color. Each added revealer lowers alpha inside its circle in that
 * buffer. Rendering copies the buffer into a texture and assigns a new sprite built from it. The
 * buffer is created in Start, so revealers can be added only after that, and changes show only
 * after Rendering is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace pellanix.ui
{
    public interface IRevealer
    {
        Vector2 Pos { get; set; }
        int Radius { get; set; }
    }

    public class Revealer : IRevealer
    {
        public Vector2 Pos { get; set; }
        public int Radius { get; set; }
    }


    [RequireComponent(typeof(Image))]
    public class UIFogOfWar : MonoBehaviour
    {
        /// <summary>
        /// Used only to skip duplicates; clearing it leaves the buffer untouched, so uncovered
        /// areas stay uncovered.
        /// </summary>
        List<IRevealer> revealers = new List<IRevealer>();

        private Image img;
        private int width, height;
        private float alpha;

        private Color[] mBuffer;
        private Texture2D mTexture;
        private Sprite mSprite;

        /// <summary>
        /// Buffer pixels per image unit; at 0.2, a 500 × 300 image gets a 100 × 60 buffer.
        /// </summary>
        private float worldToTex = 0.2f;

        private void Awake()
        {
            img = GetComponent<Image>();
        }

        private void Start()
        {
            CreateBuffer();
        }

        private void OnDestroy()
        {
            if (mSprite != null) Destroy(mSprite);
            if (mTexture != null) Destroy(mTexture);
        }

        public void AddRevealer(IRevealer r)
        {
            foreach (var it in revealers)
            {
                // A revealer with the same position and radius as one already added is ignored.
                if (it.Pos == r.Pos && it.Radius == r.Radius)
                {
                    return;
                }
            }

            revealers.Add(r);
            RevealUsingRadius(r, worldToTex);
        }

        public void ClearRevealer()
        {
            revealers.Clear();
        }

        public void Rendering()
        {
            UpdateTexture();
            SetSprite();
        }

        //条带尺寸=图片尺寸*系数，数组类型为Color
        private void CreateBuffer()
        {
            width = (int)(img.rectTransform.rect.width * worldToTex);
            height = (int)(img.rectTransform.rect.height * worldToTex);
            alpha = img.color.a;

            mBuffer = new Color[width * height];

            for (int i = 0; i < mBuffer.Length; ++i)
            {
                mBuffer[i] = img.color;
            }
        }

        private void RevealUsingRadius(IRevealer r, float worldToTex)  //计算需要设置的像素点的范围
        {
            // Pos is in image units from the buffer origin; texture rows fill from the bottom, so
            // y counts upward from the lower-left corner. Example: Pos (100, 50) with radius 50
            // becomes center (20, 10) with radius 10, and x and y are scanned from 10 to 29.
            Vector2 pixel = r.Pos * worldToTex;
            float thickness = r.Radius * worldToTex;
            // Compute the min and max coordinates
            int x0 = Mathf.RoundToInt(pixel.x - thickness);
            int y0 = Mathf.RoundToInt(pixel.y - thickness);
            int x1 = Mathf.RoundToInt(pixel.x + thickness);
            int y1 = Mathf.RoundToInt(pixel.y + thickness);

            // Middle of the pixel
            int xm = Mathf.RoundToInt(pixel.x);
            int ym = Mathf.RoundToInt(pixel.y);
            // Only the center is clamped, so for a revealer off the image, distances are measured
            // from the nearest edge pixel.
            xm = Mathf.Clamp(xm, 0, width - 1);
            ym = Mathf.Clamp(ym, 0, height - 1);

            // Squared radius, compared with squared distances so that no square roots are needed.
            int rs = Mathf.RoundToInt(thickness * thickness);

            for (int y = y0; y < y1; y++)
            {
                //计算y坐标
                if (y > -1 && y < height)
                {
                    int yw = y * width;

                    for (int x = x0; x < x1; x++)
                    {
                        //计算x坐标
                        if (x > -1 && x < width)
                        {
                            int dpx = x - xm;
                            int dpy = y - ym;
                            int dist = dpx * dpx + dpy * dpy;

                            if (dist < rs)
                            {
                                // The last argument is squared distance over squared radius: 0 at
                                // the center and just under 1 at the rim.
                                mBuffer[x + yw].a = Calculation(mBuffer[x + yw].a, alpha, (float)dist / (float)rs);
                            }
                        }
                    }
                }
            }
        }

        private float Calculation(float original, float max, float f)
        {
            // Taking the minimum means overlapping revealers can only lower alpha, never bring fog
            // back.
            float k = Mathf.Min(Lerp(0, max, f), original);
            return k;
        }

        private float Lerp(float a, float b, float f)
        {
            // log2(5f)/2 maps f = 0.2 to 0 and f = 0.8 to 1. Alpha is therefore 0 out to about
            // 0.45 of the radius and rises to the full image alpha by about 0.89 of it. At the
            // center the log is minus infinity, and Mathf.Lerp clamps that to a.
            float k = f * 5;
            float h = Mathf.Log(k, 2) / 2;
            return Mathf.Clamp(Mathf.Lerp(a, b, h), 0f, 1f);
        }

        private void UpdateTexture()
        {
            if (mTexture == null)
            {
                // Created once at the buffer size; later calls reuse it.
                mTexture = new Texture2D(width, height, TextureFormat.ARGB32, false);  //创建图片
                mTexture.wrapMode = TextureWrapMode.Clamp;
            }
            mTexture.SetPixels(mBuffer);  //设置像素
            mTexture.Apply();  //提交
            
        }

        private void SetSprite()
        {
            // Every Rendering call makes a new sprite, pivoted at its lower-left corner.
            if (mSprite != null) Destroy(mSprite);
            mSprite = Sprite.Create(mTexture, new Rect(0, 0, width, height), Vector2.zero);
            img.sprite = mSprite;
        }
    }
}
