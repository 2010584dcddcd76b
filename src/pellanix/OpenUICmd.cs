/*
 * Opens the window whose id is in OpenUI, passing up to three values from OpenUIParam. It then
 * closes the guide window and calls Continue.
 */
using System;
using UnityEngine;
using pellanix.ui;
using pellanix.events;

namespace pellanix
{
    /// <summary>
    /// 打开界面引导
    /// </summary>
    public class OpenUICmd : GuideCmd
    {
        public OpenUICmd()
        {
        }

        /// <summary>
        /// 执行
        /// </summary>
        protected override void OnExcute()
        {
            base.OnExcute();
            // When OpenUI is zero or less, nothing opens and Continue is not called here.
            if (data.OpenUI > 0)
            {
                Debug.LogFormat("[guide] 打开面板 view：{1} id = {0}", data.ID, data.OpenUI);
                // With 1 to 3 parameters, that many are forwarded. Zero or more than three opens
                // the window with none, so a fourth value is never passed.
                switch (data.OpenUIParam.Count)
                {
                    case 1:
                        GameMainManager.instance.uiManager.OpenWindow(data.OpenUI, data.OpenUIParam[0]);
                        break;
                    case 2:
                        GameMainManager.instance.uiManager.OpenWindow(data.OpenUI, data.OpenUIParam[0], data.OpenUIParam[1]);
                        break;
                    case 3:
                        GameMainManager.instance.uiManager.OpenWindow(data.OpenUI, data.OpenUIParam[0], data.OpenUIParam[1], data.OpenUIParam[2]);
                        break;
                    default:
                        GameMainManager.instance.uiManager.OpenWindow(data.OpenUI);
                        break;
                }


                GameMainManager.instance.uiManager.CloseWindow(UISettings.UIViewID.UIGuideView);
                Continue();
            }
        }
    }
}
