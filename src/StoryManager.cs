/*
 * Plays story scenes and decides what follows them. A StartStory overload records either a battle
 * to start afterwards or a callback, then loads the story scene; the showing flag rejects new
 * stories until the current one ends. OnBlockEnd, hooked to the flowchart block-end signal,
 * ignores the dialog flowchart and treats the story as finished once no cached flowchart has a
 * block executing. It then enters the recorded battle, or loads the main scene, restores windows
 * and runs the callback once.
 */
using cfg;
using pellanix;

using TalnoTor;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Game.Data.protocol.data;
using TalnoTor.net;
using Velrivo.protocol;
using UnityEngine.Events;
using Velrivo.cfg;
using Fungus;


/// <summary>
/// 剧情播放管理
/// </summary>
public class StoryManager : pellanix.MonoSingleton<StoryManager>
{
    BattleBaseData battleData;

    System.Action onComplate;

    bool showing;

    void Start()
    {
        BlockSignals.OnBlockEnd += OnBlockEnd;
    }

    public override void OnDestroy()
    {

        base.OnDestroy();

        BlockSignals.OnBlockEnd -= OnBlockEnd;
    }
    public void StartStory(int id, BattleBaseData battleData)
    {
        // Checked before storing, so a rejected call cannot overwrite the data of the story that
        // is running.
        if (showing)
            return;
        this.battleData = battleData;
        StartStory(id);
    }

    public void StartStory(int id, System.Action onComplate)
    {
        if (showing)
            return;
        this.onComplate = onComplate;
        StartStory(id);
    }


    public void StartStory(int id)
    {
        if (showing)
            return;

        showing = true;

        var config = GameMainManager.instance.config.GetStoryByID(id);
        GameMainManager.instance.sceneManager.LoadScene(config.StoryScene, SceneEnum.Loading,LoadSceneMode.Single,0f,() => 
        {

        });
    }

    void OnBlockEnd(Block block)
    {

        var fc = block.GetFlowchart();

        // Block ends in the dialog flowchart never finish a story.
        if (fc.name == "DialogFlowChart")
            return;

        Debug.Log("Block Ended " + block.BlockName);

        var list = Flowchart.CachedFlowcharts;
        foreach (var item in list)
        {
            // A flowchart still running means another block end will follow, so the check waits
            // for that one.
            if (item.HasExecutingBlocks())
                return;
        }
        Debug.Log("剧情结束结束");

        showing = false;

        if (battleData != null)
        {
            GameMainManager.instance.GoToBattle(battleData);
            // Cleared so a later story does not start the same battle again.
            battleData = null;
        }
        else
        {

            GameMainManager.instance.sceneManager.LoadScene(SceneEnum.MainScene,
                SceneEnum.Loading
                , LoadSceneMode.Single
                , 0.5f
                , Games);
        }

       



    }

  

    void Games()
    {

        GameMainManager.instance.uiManager.RestoreWindows();
        if (onComplate != null)
        {
            // The field is cleared before the call, so a callback that starts a new story with its
            // own callback keeps that new one.
            System.Action callback = onComplate;
            onComplate = null;
            callback();
        }
    }


}
