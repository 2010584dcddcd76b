/*
 * Keeps mail records on the client, keyed by ID, and sends the delete, claim and read requests for
 * them. The view reads the dictionary through MailSortListIDs and QueryMailInfo. SendMailReadMsg
 * is the only method here that changes a stored record, moving state 1 to 2 before it sends.
 * AddMailInfo ignores an ID that is already stored, and RemoveMailInfo ignores an ID that is
 * absent.
 */
using Pb;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MailManager : Singleton<MailManager>
{
    private Dictionary<int, Pb.GS2CMailMsg.Types.MailInfo> _mails = new Dictionary<int, Pb.GS2CMailMsg.Types.MailInfo>();

    public Dictionary<int, Pb.GS2CMailMsg.Types.MailInfo> Mails { get { return this._mails; } }

    /// <summary>
    /// Each get builds and sorts a new ID list: lower State first, then mails with appendix items
    /// ahead of mails without, then older SendTime first. Example: two state-1 mails, one with an
    /// appendix, come out appendix-first whatever their times. Diamond and Sliver play no part in
    /// the order.
    /// </summary>
    public List<int> MailSortListIDs
    {
        get
        {
            List<int> mailIDs = _mails.Keys.ToList<int>();
            mailIDs.Sort((int a, int b) => {
                var mailAInfo = _mails[a];
                var mailBInfo = _mails[b];

                if (mailAInfo.State != mailBInfo.State)
                {
                    return mailAInfo.State.CompareTo(mailBInfo.State);
                }

                if (mailAInfo.AppendixList.Count > 0 && mailBInfo.AppendixList.Count <= 0)
                {
                    return -1;
                }

                if (mailAInfo.AppendixList.Count <= 0 && mailBInfo.AppendixList.Count > 0)
                {
                    return 1;
                }

                return mailAInfo.SendTime.CompareTo(mailBInfo.SendTime);
            });

            return mailIDs;
        }
    }

    public List<int> GetUnAcceptRewardMailIDs()
    {
        List<int> ret = new List<int>();
        foreach(var kvPair in _mails)
        {
            // Keeps every mail not in state 3 that carries appendix items, diamonds or Sliver; a
            // state-2 mail holding only 5 Sliver qualifies.
            if (kvPair.Value.State != 3 && (kvPair.Value.AppendixList.Count > 0 || kvPair.Value.Diamond > 0 || kvPair.Value.Sliver > 0))
            {
                ret.Add(kvPair.Key);
            }
        }

        return ret;
    }

	/// <summary>
	/// The first record for an ID wins; a later info with the same ID is dropped, not swapped in.
	/// </summary>
	public void AddMailInfo(Pb.GS2CMailMsg.Types.MailInfo info)
    {
        if (!_mails.ContainsKey(info.ID))
        {
            this._mails.Add(info.ID, info);
        }
    }

    public void RemoveMailInfo(int mailID)
    {
        if (this._mails.ContainsKey(mailID))
        {
            this._mails.Remove(mailID);
        }
    }

    public Pb.GS2CMailMsg.Types.MailInfo QueryMailInfo(int mailID)
    {
        if (this._mails.ContainsKey(mailID))
        {
            return this._mails[mailID];
        }

        return null;
    }

	public void ClearMailInfo()
    {
        this._mails.Clear();
    }

    public void SendDelMailMsg(int mailID)
    {
        C2GSDelMailMsg msg = new C2GSDelMailMsg();
        msg.MailID = mailID;
        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSDelMailMsg_ID, msg);
        Debug.Log("=====send msg : " + System.Enum.GetName(typeof(MsgDef), MsgDef.C2GSDelMailMsg_ID) + "\n data:" + msg);
    }

    public void SendGetRewardMsg(List<int> list)
    {
        C2GSReqMailAppendixMsg msg = new C2GSReqMailAppendixMsg();
        msg.MailIDList.AddRange(list);
        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSReqMailAppendixMsg_ID, msg);
        Debug.Log("=====send msg : " + System.Enum.GetName(typeof(MsgDef), MsgDef.C2GSReqMailAppendixMsg_ID) + "\n data:" + msg);
    }

    public void SendMailReadMsg(int mailID)
    {
        var mainInfo = this.QueryMailInfo(mailID);
        // Only a state-1 mail is sent. Other states and unknown IDs return before any message or
        // UPDATE_REDDOT event, so repeated clicks send at most once per mail.
        if (mainInfo != null && mainInfo.State == 1)
        {
            mainInfo.State = 2;
        }
        else
        {
            return;
        }

        C2GSReadMailMsg msg = new C2GSReadMailMsg();
        msg.MailID = mailID;
        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSReadMailMsg_ID, msg);
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");

        Debug.Log("=====send msg : " + System.Enum.GetName(typeof(MsgDef), MsgDef.C2GSReadMailMsg_ID) + "\n data:" + msg);
    }
}
