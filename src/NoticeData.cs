/*
 * Plain notice record whose start time is parsed from text on demand.
 */
using pellanix;
using pellanix.ui;
using UnityEngine;

public class NoticeData
{
    private System.DateTime startDate;

    public int ID { get; set; }
    public int ChannelID { get; set; }
    public string Title { get; set; }
    public string Content { get; set; }
    public string CreatedAt { get; set; }
    public string StartTime { get; set; }
    public string EndTime { get; set; }

    public System.DateTime GetStartDate()
    {
        // If the parse fails, startDate becomes DateTime.MinValue.
        System.DateTime.TryParse(StartTime, out startDate);
        return startDate;
    }

}
