/*
 * Clickable mail list row: InitItem fills the title, the raw numeric time and an unread dot, and
 * each click reports the row's current MailID to whatever handler the owner assigned.
 */
using pellanix;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Pb;

public class MailItem : LanlaFen.Utils.PoolObject
{
    public Text Title;
    public Text Tm;

    public Image Select;
    public Image Pot;

    public int MailID { get; private set; }

    public UnityAction<int> OnClickedMailItemHandler;

    public bool SelectState
    {
        get { return Select.gameObject.activeInHierarchy; }
        set { Select.gameObject.SetActive(value); }
    }

    public void HidePot()
    {
        Pot.gameObject.SetActive(false);
    }

    void Awake()
    {
        var button = GetComponent<Button>();
        // This listener is added once in Awake, so a pooled row reused through InitItem still has
        // one listener; MailID is read at click time, not captured here.
        button.onClick.AddListener(() => {
            if (OnClickedMailItemHandler != null)
            {
                OnClickedMailItemHandler(this.MailID);
            }
        }); 
    }

	public void InitItem(int mailID, string title, long tm, bool read)
    {
        this.MailID = mailID;
        this.Title.text = title;
        this.Tm.text = tm.ToString();

        this.Pot.gameObject.SetActive(!read);
        this.SelectState = false;
    }
}
