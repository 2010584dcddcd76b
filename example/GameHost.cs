// The host's part of the game, as the Unity player would do it: folders, what each scene holds, the first scene.
using UnityEngine;

public static class GameHost
{
    /// <summary>Points the engine at its folders (root: the player's data; assets: the repo's assets folder)
    /// and loads the boot scene.</summary>
    public static void Start(string root, string assets)
    {
        EngineHost.SetPaths(root);
        Application.dataPath = assets;
        Scenes();
        UnityEngine.SceneManagement.SceneManager.LoadScene("UpdateAssets");
    }

    /// <summary>What each scene holds, by the scene's name.</summary>
    public static void Scenes()
    {
        EngineHost.Scenes["UpdateAssets"] = () =>
        {
            var starter = new GameObject("GameStarter");
            starter.AddComponent(EngineHost.ResolveType("DebugTools")); // the log console (a tap at the bottom-left corner) and the log file
            starter.AddComponent<GameStarter>();
            Hold("UIGameUpdateView", "root UIGameUpdateViewCtr");
        };
        EngineHost.Scenes["Loading"] = () => Hold("UILoadingView", "root UILoadingViewCtr");
        EngineHost.Scenes["MainScene"] = () => { };
        EngineHost.Scenes["Battle"] = BattleScene;
        EngineHost.Scenes["CreateRole"] = () => Hold("CreateRole", "root Fungus.Flowchart CreateRoleDialog\nflowchart .");
        EngineHost.Scenes["Story1"] = StoryScene;
    }

    // The Battle scene: the countdown on its bar, the retreat button (LoseBtn) calling onClickReturnBtn, both panels' skill and exercise slots,
    // a HudSlider on each Slider with a "num" label, the monster's fading effect layer; the HUD's pools (set on the pool component in the
    // editor) get one prefab each.
    static void BattleScene()
    {
        string text = "root BattleScene\nmonsterPanel/EffCompt CanvasGroup\nchild TimeBar/BattleTime Text\nwire LoseBtn Button.onClick onClickReturnBtn\n";
        foreach (var p in new[] { "heroPanel", "monsterPanel" })
        {
            text += p + "/SkillItems 6\n" + p + "/ExItems 4\n";
            foreach (var s in new[] { "QXSld1", "QXSld2", "HDSld", "ZQSld" }) text += "child " + p + "/" + s + "/num Text\n" + p + "/" + s + " Slider\n";
        }
        var prefab = EngineHost.ReadPrefab("BattleScene", text);
        prefab.GetComponent<BattleScene>().hudController.poolInfo = System.Array.ConvertAll(
            new[] { "dmg_normal_text DmgNormalText", "dmg_jump_text DmgJumpText", "buffTip_hud BuffTipItem", "statusTip_hud StatusTipItem", "jumpfont JumpWord" },
            l => new LanlaFen.Utils.PoolInfo { poolName = l.Split(' ')[0], poolSize = 2, prefab = EngineHost.ReadPrefab(l.Split(' ')[0], "root " + l.Split(' ')[1]) });
        Object.Instantiate(prefab).name = "BattleScene";
    }

    // A story scene (a quest's cutscene): a flowchart whose block runs when the scene starts; its shots and lines are
    // not written, so the block ends at once and the game's StoryManager goes on (back to the map, or the battle).
    static void StoryScene()
    {
        var block = new GameObject("StoryFlowchart").AddComponent<Fungus.Flowchart>().CreateBlock(Vector2.zero);
        block.gameObject.AddComponent<Fungus.GameStarted>().ParentBlock = block;
    }

    static void Hold(string name, string prefab)
    {
        Object.Instantiate(EngineHost.ReadPrefab(name, prefab)).name = name;
    }
}
