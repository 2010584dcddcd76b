/*
 * A health bar split into bands, each with its own range and fill colour, drawn with one Slider
 * that is re-ranged to whichever band holds the current value. SubHp and AddHp change only the
 * target curValue_. Update eases the slider toward that target every frame, and RefreshSlider
 * picks the band and colour for the eased value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultipleHpSlider : MonoBehaviour
{
    /// <summary>
    /// 血条的背景图
    /// </summary>
    private Image background_;

    /// <summary>
    /// 血条的前景图
    /// </summary>
    private Image fill_;

    /// <summary>
    /// 实现血条效果的slider
    /// </summary>
    private Slider slider_;

    /// <summary>
    /// HP条阶段信息
    /// </summary>
    private List<MultipleHpInfo> multipleHpInfoList_ = new List<MultipleHpInfo>();

    /// <summary>
    /// 记录当前第几阶
    /// </summary>
    private int curMultipleIdx_;

    /// <summary>
    /// 总的血量
    /// </summary>
    private float totalValue_;

    /// <summary>
    /// 当前需要显示的血量值
    /// </summary>
    private float curValue_;

    void Awake()
    {
        background_ = transform.Find("Background").GetComponent<Image>();
        fill_ = transform.Find("Fill Area/Fill").GetComponent<Image>();
        slider_ = GetComponent<Slider>();
        List<Color> colorList = new List<Color>() { Color.red, Color.yellow, Color.green, Color.blue };
        // Default setup: 100 split over four colours gives bands of 0–25 red, 25–50 yellow, 50–75
        // green and 75–100 blue, starting full at 100.
        SetMultipleInfo(100, colorList);
    }

    private void test()
    {
        SubHp(20);
    }

    /// <summary>
    /// 设置多阶Hp条的信息
    /// </summary>
    /// <param name="infoList">阶段信息</param>
    public void SetMultipleInfo(List<MultipleHpInfo> infoList)
    {
        multipleHpInfoList_.Clear();
        multipleHpInfoList_.AddRange(infoList);
        initMultipleSlider();
    }

    /// <summary>
    /// 设置分阶血条
    /// </summary>
    /// <param name="maxValue">血条总量</param>
    /// <param name="colorList">阶层颜色对应数组</param>
    public void SetMultipleInfo(float maxValue, List<Color> colorList)
    {
        multipleHpInfoList_.Clear();
        // colorList must not be empty: with no colours the list stays empty, and
        // initMultipleSlider then indexes -1, which throws.
        float hpStep = maxValue / colorList.Count;
        for (int i = 0; i < colorList.Count; ++i)
        {
            MultipleHpInfo info = new MultipleHpInfo();
            info.MinHp = hpStep * i;
            info.MaxHp = info.MinHp + hpStep;
            info.FillColor = colorList[i];
            multipleHpInfoList_.Add(info);
        }
        initMultipleSlider();
    }

    /// <summary>
    /// 减少血量的效果
    /// </summary>
    /// <param name="subValue"></param>
    public void SubHp(float subValue)
    {
        curValue_ = curValue_ - subValue; 
    }

    /// <summary>
    /// 增加hp条的效果
    /// </summary>
    /// <param name="addValue"></param>
    public void AddHp(float addValue)
    {
        curValue_ = curValue_ + addValue;

    }

    /// <summary>
    /// 刷新滑动条
    /// </summary>
    /// <param name="curValue"></param>
    public void RefreshSlider(float curValue)
    {
        MultipleHpInfo info = calcMultipleInfo(curValue);
        slider_.minValue = info.MinHp;
        slider_.maxValue = info.MaxHp;
        slider_.value = curValue;
        fill_.color = info.FillColor;
    }

    void Update()
    {
        // Mathf.Lerp with t = 2*deltaTime moves a fraction of the remaining gap each frame; for
        // example, at 60 fps it covers about 3% of the way from 100 toward 80.
        float value = Mathf.Lerp(slider_.value, curValue_, Time.deltaTime * 2);
        RefreshSlider(value);
    }

    /// <summary>
    /// 初始化分阶滑动条
    /// </summary>
    private void initMultipleSlider()
    {
        // Starting at the last entry means the list must be non-empty and ordered from the lowest
        // band to the highest; totalValue_ becomes that top band's MaxHp.
        curMultipleIdx_ = multipleHpInfoList_.Count - 1;
        slider_.minValue = multipleHpInfoList_[curMultipleIdx_].MinHp;
        slider_.maxValue = multipleHpInfoList_[curMultipleIdx_].MaxHp;
        slider_.value = slider_.maxValue;
        totalValue_ = slider_.maxValue;
        curValue_ = totalValue_;
    }

    /// <summary>
    /// 计算hp条阶段信息
    /// </summary>
    /// <param name="curValue"></param>
    private MultipleHpInfo calcMultipleInfo(float curValue)
    {
        foreach (MultipleHpInfo info in multipleHpInfoList_)
        {
            // Bands are open at the bottom, so 50 belongs to the 25–50 band, not 50–75. A value of
            // 0 or less matches no band and falls back to the first one.
            if (curValue > info.MinHp && curValue <= info.MaxHp)
            {
                return info;
            }
        }
        return multipleHpInfoList_[0];
    }
}
