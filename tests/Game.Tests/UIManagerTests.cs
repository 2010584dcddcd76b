/*
 * Checks that the UI manager opens a screen by id once its prefab is at the path FilePathTools
 * gives, shows the data passed with it, and keeps the current window when a second open is
 * refused. Two prefabs are copied first, so the refusal shown later is not caused by a missing
 * asset.
 */
using System;
using System.IO;
using Game.Data;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>Screens opened by id: the prefab text from the assets folder, where the update step puts it, filled by the view's own code.</summary>
[Collection("engine")]
public class UIManagerTests
{
    [Fact]
    public void OpenWindowShowsTheViewWithItsDataAndCanOpenRefuses()
    {
        EngineHost.Reset();
        foreach (var name in new[] { "UIAlertView", "UIZonesExploreView" })
        {
            string path = FilePathTools.GetUIPath(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The source file name is the view name lowercased; overwrite is true so an existing
            // file at the target path does not make File.Copy throw.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "assets/prefabs/ui", name.ToLower()), path, true);
        }
        var ui = GameMainManager.instance.uiManager;

        ui.OpenWindow(UISettings.UIViewID.UIAlertView, false, null, new ModalBoxData { title = "提示", content = "确认要学习吗？", flags = Alert.YES | Alert.NO });
        EngineHost.Run(0.1f);
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIAlertView));
        Assert.Equal(UISettings.UIViewID.UIAlertView, ui.curWindow.viewData.id);
        string screen = EngineHost.Dump();
        Assert.Contains("ContentLabel \"确认要学习吗？\"", screen);
        // ModalBoxData carries no cancel text, so this label comes from the view or its prefab,
        // not from the passed data.
        Assert.Contains("CancelBtnLabel \"取消\"", screen);

        ui.OpenWindow(UISettings.UIViewID.UIZonesExploreView, false, null, new ZonesExploreData());
        EngineHost.Run(0.1f);
        // Both prefabs are in place, so the manager itself declines the open, and the alert stays
        // the current window.
        Assert.False(ui.WindowIsOpen(UISettings.UIViewID.UIZonesExploreView));
        Assert.Equal(UISettings.UIViewID.UIAlertView, ui.curWindow.viewData.id);
        Assert.DoesNotContain("UIZonesExploreView", EngineHost.Dump());
    }
}
