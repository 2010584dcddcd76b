/*
 * Shows one countdown slot: an icon, a name, the time left and a fill bar. SetData stores the item
 * and calls UpdateState, which makes the item recompute its state and then sets the lock, tips and
 * progress visuals to match. For the CountDown and Complate states it also works out the seconds
 * left from the item's end timestamp and the game timestamp, and takes the icon and name from
 * equipment or props data. Update then counts those seconds down against unscaled time and calls
 * UpdateState again once they run out.
 */
using UnityEngine;
using System;

public class CountDownIcon : MonoBehaviour 
{
    public SpriteAtlasImage icon;
    public UnityEngine.UI.Image progressImg;
    public UnityEngine.UI.Image lockImg;
    public UnityEngine.UI.Text timeText;
    public UnityEngine.UI.Text nameText;
    public UnityEngine.UI.Text tipsText;
    public int Index { get; set; }
    public Sprite[] progressSprites;

    /// <summary>
    /// Seconds left at the moment timeTag was taken; while it is zero Update does nothing, and the
    /// Lock, Free and Complate branches of UpdateState reset it to zero.
    /// </summary>
    long seconds;
    /// <summary>
    /// Unscaled time at which seconds was captured, so elapsed time can be measured from here.
    /// </summary>
    float timeTag;
    void Update()
    {
        if (seconds == 0)
            return;
        // Unscaled time keeps the countdown running when the time scale changes. Example: seconds
        // 120, 30 s after timeTag, so remaining is 90.
        float remaining = seconds - (Time.unscaledTime-timeTag);
        TimeSpan span = new TimeSpan(0, 0, Mathf.FloorToInt(remaining));
        timeText.text = GameUtils.ToTimeStr(span);
        // The fill is the elapsed share of the item's whole duration. Example: start and end 300
        // apart with 90 left gives 1 - 90/300 = 0.7.
        progressImg.fillAmount = 1 - remaining / (data.EndTimeStemp-data.StartTimeStemp);
        // When time runs out the item state is re-read; the Complate branch fills the bar and
        // zeroes seconds, which stops this per-frame work.
        if (remaining<= 0)
        {
            UpdateState();
        }
    }

    public void SetData(Game.Data.CountDownItem data)
    {
        if (data == null)
            return;
        // Must be stored before UpdateState, which reads this.data.
        this.data = data;
        UpdateState();
        if(data.ItemState == Game.Data.CountDownItem.State.CountDown || data.ItemState == Game.Data.CountDownItem.State.Complate)
        {
            // A negative difference means the end has already passed; clamping it to 0 keeps
            // Update idle.
            seconds = data.EndTimeStemp-pellanix.Singleton<GameMainManager>.instance.gameInfo.Timestamp ;
            seconds = seconds >=0?seconds:0;
            // Marks the start point that Update measures elapsed time from.
            timeTag = Time.unscaledTime;
            // Goods types other than Equipment and Props leave the icon and name unchanged.
            if (data.GoodsType == GoodsType.Equipment)
            {

                Game.Data.EquipData equip = new Game.Data.EquipData(data.TypeID );
                icon.SetSpriteName(equip.SpriteName,equip.SpriteAtlasName );
                nameText.text = equip.Name ;
            }
            else if (data.GoodsType == GoodsType.Props)
            {
                Game.Data.PropsData props = new Game.Data.PropsData(data.TypeID ,0);
                icon.SetSpriteName(props.SpriteName,props.SpriteAtlasName );
                nameText.text = props.Name;
            }
        }
    }
    Game.Data.CountDownItem data;
    public Game.Data.CountDownItem GetData()
    {
        return data;
    }
    /// <summary>
    /// Calls data.UpdateState first so the switch acts on the current state. Lock clears everything
    /// and shows the lock image. Free clears the slot and shows a tip text. CountDown keeps seconds
    /// running and uses the first progress sprite. Complate fills the bar and switches to the
    /// second sprite.
    /// </summary>
    void UpdateState()
    {
        data.UpdateState();
        switch (data.ItemState)
        {
            case Game.Data.CountDownItem.State.Lock:
                seconds = 0;
                icon.Sprite = null;
                progressImg.fillAmount = 0;
                lockImg.enabled = true;
                timeText.text = string.Empty;
                tipsText.text = string.Empty;
                nameText.text = string.Empty;
                break;
            case Game.Data.CountDownItem.State.Free:
                seconds = 0;
                icon.Sprite = null;
                progressImg.fillAmount = 0;
                lockImg.enabled = false;
                timeText.text = string.Empty;
                tipsText.text = "空闲";
                nameText.text = string.Empty;
                break;
            case Game.Data.CountDownItem.State.CountDown:
                // progressSprites needs at least two entries: index 0 while counting, index 1 once
                // complete.
                progressImg.sprite = progressSprites [0];
                lockImg.enabled = false;
                tipsText.text = string.Empty;
                break;
            case Game.Data.CountDownItem.State.Complate:
                seconds = 0;
                progressImg.fillAmount = 1;
                progressImg.sprite = progressSprites [1];
                lockImg.enabled = false;
                timeText.text = string.Empty;
                tipsText.text = string.Empty;
                break;
            default:
                break;
        }
    }

}
