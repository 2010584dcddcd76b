/*
 * List row for one notice, showing its title and start date.
 */
using pellanix;
using pellanix.ui;
using UnityEngine.UI;
using UnityEngine;

public class UINoticeItem : MonoBehaviour
{
    public Text titleText;
    public Text dateText;
    public Toggle toggle;

    private NoticeData data;

    private void Start()
    {
        
    }

    public void SetData(NoticeData data)
    {
        // Each call clears the toggle; an unparseable StartTime shows 0001-01-01.
        this.toggle.isOn = false;
        this.data = data;
        this.titleText.text = data.Title;
        this.dateText.text = data.GetStartDate().ToString("yyyy-MM-dd");
    }

    public NoticeData GetData()
    {
        return data;
    }

}
