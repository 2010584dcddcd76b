/*
 * Drives the create-role window. It takes the list of chosen IDs from its open data and shows the
 * role image they configure. The player picks a sex and a typed or random name, and these are sent
 * with the IDs to the login manager. The create-player reply handler is registered only while the
 * window is shown, and a reply with error code zero closes the window.
 */
using cfg;
using Fungus;
using Pb;
using pellanix;
using pellanix.msg;
using pellanix.ui;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreateRoleUI : UIBaseViewCtr, NetReceiveHandle
{

    public InputField _inputName;

    public SpriteImage roleImg ;

    private List<int> questIds;

    private SexType Sex = SexType.Man;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UICreateRoleView;
                _viewData.type = UISettings.UIViewType.Fixed;
            }
            return _viewData;
        }
    }

    private void Awake()
    {
        _inputName = transform.Find("InputField").GetComponent<InputField>();
    }

    protected override void StartShowWindow(object[] data)
    {
        // data[0] must be the List<int> from the opener, and each ID is looked up as a create-role
        // config entry.
        questIds = data[0] as List<int>;

        foreach (var questId in questIds)
        {
            CreateRoleDefine createRoleDefine = Singleton<GameMainManager>.instance.config.GetCreateRoleByID(questId);
            // Each entry with a texture overwrites the image path, so the last such ID in the list
            // decides the picture.
            if (!string.IsNullOrEmpty(createRoleDefine.Texture)) {

                string sprite = FilePathTools.GetRoleSpritePath(createRoleDefine.Texture);
                roleImg.SetPath(sprite);
            }
        }
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CCreatePlayerRetMsg_ID, OnCreatePlayerHandle);
    }
    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CCreatePlayerRetMsg_ID, OnCreatePlayerHandle);
    }

    /// <summary>
    /// Only the selected toggle writes Sex, so the deselect event from the other toggle leaves the
    /// value alone.
    /// </summary>
    public void OnValueChangeNan(bool isSelected)
    {
        if (isSelected)
        {
            Sex = SexType.Man;
        }
    }

    public void OnValueChangeNv(bool isSelected)
    {
        if (isSelected)
        {
            Sex = SexType.Woman;
        }
    }

    public void OnClickConfirmBtn()
    {
        if (string.IsNullOrEmpty(_inputName.text))
        {
            Tips.Show("请输入名字");
            return;
        }

        GameMainManager.instance.LoginManager.CreatePlayer(_inputName.text, Sex, questIds);
    }

    public void OnClickRandomBtn()
    {
        _inputName.text = getRandomName();
    }

    private void OnCreatePlayerHandle(MsgDef md, object data)
    {
        GS2CCreatePlayerRetMsg msg = data as GS2CCreatePlayerRetMsg;
        // Any non-zero error code leaves the window open for another try.
        if (msg.ErrorCode == 0)
        {
            OnClickClose();
        }
    }

    #region 网络处理相关
    public void receiveHandle(MsgDef md)
    {
    }

    /// <summary>
    /// First and last names come from independently drawn rows. Random.Range with ints excludes
    /// count, so the index stays in 0 to count-1. Each loop keeps drawing until it gets a non-empty
    /// part.
    /// </summary>
    private string getRandomName()
    {
        int count = DataConfigInst.Cfg.RandomName.Count;
        string firstName = string.Empty;
        while(firstName == null || firstName == string.Empty)
        {
            int index = Random.Range(0, count);
            firstName = DataConfigInst.Cfg.RandomName[index].FirstName;
        }

        string lastName = string.Empty;
        while (lastName == null || lastName == string.Empty)
        {
            int index = Random.Range(0, count);
            lastName = DataConfigInst.Cfg.RandomName[index].LastName;
        }

        return firstName + lastName;
    }


    #endregion
}
