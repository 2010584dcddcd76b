/*
 * Sends the client's bounty requests to the game server. Each method fills one protobuf message
 * with a slot type or mission ID, sends it through NetSendMgr under its message ID, and logs the
 * message name and contents. Nothing here waits for or handles the reply.
 */
using UnityEngine;
using Pb;
using Net;


public class WantedMissionManager : pellanix.Singleton<WantedMissionManager> {

    //刷新可悬赏任务
    public void SendRefreshWantedMsg(Game.Data.WantedInfoData.WantedType tp){
        C2GSRefreshWantedMsg msg = new C2GSRefreshWantedMsg();
        // The slot enum is sent as its int value.
        msg.WantedType = (int)tp;
        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSRefreshWantedMsg_ID, msg);
        Debug.Log("=====send msg : " + System.Enum.GetName(typeof(MsgDef), MsgDef.C2GSRefreshWantedMsg_ID) + "\n data:" + msg); 
    }

    //接到悬赏任务
    public void SendAcceptWantedMsg(int wantedID){
        C2GSAcceptWantedMsg msg = new C2GSAcceptWantedMsg();
        msg.WantedID = wantedID;
        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSAcceptWantedMsg_ID, msg);
        Debug.Log("=====send msg : " + System.Enum.GetName(typeof(MsgDef), MsgDef.C2GSAcceptWantedMsg_ID) + "\n data:" + msg); 
    }

    //领取任务奖励
    public void SendAcquireWantedRewardMsg(int wantedID){
        C2GSAcquireWantedRewardMsg msg = new C2GSAcquireWantedRewardMsg();
        msg.WantedID = wantedID;
        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSAcquireWantedRewardMsg_ID, msg);
        Debug.Log("=====send msg : " + System.Enum.GetName(typeof(MsgDef), MsgDef.C2GSAcquireWantedRewardMsg_ID) + "\n data:" + msg); 

    }

}
