/*
 * Shows one practice-room resource with its collected amount, its hourly rate and a radial
 * progress image for the current minute.
 */
using Game.Data;
using pellanix;
using UnityEngine;
using UnityEngine.UI;

public class UIPracticeRoomResourcesIcon : MonoBehaviour
{
    private const int TIME = 60;
    public SpriteAtlasImage icon;
    public Image progressImg;
    public Text numText;
    public Text profitText;
    public int Index { get; set; }
    public Sprite[] progressSprites;


    private int seconds = 0;
    private float timeTag = 0;

    private CountDownItem data;
    //每分钟产出量
    private int profit = 0;

    private void Update()
    {
        // The animation stops when no data is set or when the elapsed seconds go past the item's
        // end time.
        if (null == data || data.StartTimeStemp + seconds > data.EndTimeStemp)
        {
            return;
        }

        SetValue(seconds + (Time.unscaledTime - timeTag));
    }

    public void SetData(CountDownItem data)
    {
        if (null == data)
        {
            return;
        }
        this.data = data;
        // Velocity is the amount per minute, so the hourly text multiplies it by 60; a value of 4
        // shows 240.
        profit = data.Velocity;
        if (data.ItemState == CountDownItem.State.CountDown || data.ItemState == CountDownItem.State.Complate)
        {
            UpdateSecond();
            var props = new PropsData(data.TypeID);
            profitText.text = string.Format("{0}：{1}/小时", props.Name, profit * TIME);
        }
    }

    public CountDownItem GetData()
    {
        return data;
    }
    /// <summary>
    /// 使用服务器的时间算，使用当前时间差
    /// </summary>
    private void UpdateSecond()
    {
        seconds = Mathf.Max((int)(GameMainManager.instance.gameInfo.Timestamp - data.StartTimeStemp), 0);
        timeTag = Time.unscaledTime;
        // Whole minutes times the rate, plus the cached amount; 150 seconds at a rate of 4 with 10
        // cached shows 18.
        numText.text = ((seconds / TIME) * profit + data.CacheProfit).ToString();
    }

    private void SetValue(float value)
    {
        // The sine turns negative in odd minutes, so the fill runs from 0 to 1 clockwise in one
        // minute and from 1 to 0 anticlockwise in the next. At 75 seconds the fill is 0.75,
        // anticlockwise. Each flip syncs seconds and the amount with server time again.
        float progress = value % TIME / TIME;
        float sign = Mathf.Sin(value / TIME * Mathf.PI);
        if (sign < 0)
        {
            progress = 1.0f - progress;
        }
        if (progressImg.fillClockwise != sign > 0)
        {
            UpdateSecond();
        }
        progressImg.fillAmount = progress;
        progressImg.fillClockwise = sign > 0;
    }
}
