/*
 * Creates the player's role from a Fungus block. It reads a name and comma-separated option ids
 * from flowchart variables, sends a create-player request, and then holds the block until the
 * server's reply arrives. The reply handler is registered on enter and removed on exit, and a
 * nonzero error code from the reply is copied into the error variable.
 */
using System.Collections.Generic;
using UnityEngine;
using Fungus;
using Pb;

[CommandInfo("Custom",
             "Create Role",
             "创建角色")]
public class CreateRoleCommand : Command
{
    [VariableProperty(typeof(Fungus.StringVariable))]
    [SerializeField]
    protected Fungus.StringVariable playerName;

    [VariableProperty(typeof(Fungus.StringVariable))]
    [SerializeField]
    protected Fungus.StringVariable menus;

    // 捏脸返回的错误码
    [VariableProperty(typeof(Fungus.IntegerVariable))]
    [SerializeField]
    protected Fungus.IntegerVariable error;


    public override void OnEnter()
    {
        base.OnEnter();

        error.Value = 0;

        // The handler is registered before the request is sent, so a quick reply still finds it.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CCreatePlayerRetMsg_ID, OnCreatePlayerHandle);
        string name = string.Empty;
        if(playerName != null && !string.IsNullOrEmpty(playerName.Value))
        {
            name = playerName.Value;
        }
        List<int> ids = new List<int>();
        if(menus != null && !string.IsNullOrEmpty(menus.Value))
        {
            // Empty entries are dropped, so "3,,7" gives [3, 7]; any entry that is not an integer
            // makes int.Parse throw.
            string[] idsStr = menus.Value.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var idStr in idsStr)
            {
                ids.Add(int.Parse(idStr));
            }
        }

        CreateRole(name, ids);
        

    }
    public override void OnExit()
    {
        base.OnExit();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CCreatePlayerRetMsg_ID, OnCreatePlayerHandle);
    }




    private void CreateRole(string name, List<int> ids)
    {
        // The sex is always Man, whatever was chosen.
        pellanix.Singleton<GameMainManager>.instance.LoginManager.CreatePlayer(name, SexType.Man, ids);
    }

    private void OnCreatePlayerHandle(MsgDef md, object data)
    {
        GS2CCreatePlayerRetMsg msg = data as GS2CCreatePlayerRetMsg;
        if(msg.ErrorCode != 0)
        {
            this.error.Value = msg.ErrorCode;
        }
        // Continue runs on both success and failure; the error variable, cleared to 0 on enter,
        // tells them apart.
        Continue();
    }


}
