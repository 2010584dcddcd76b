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
        EngineHost.Scenes["UpdateAssets"] = () =>
        {
            new GameObject("GameStarter").AddComponent<GameStarter>();
            Hold("UIGameUpdateView", "root UIGameUpdateViewCtr");
        };
        EngineHost.Scenes["Loading"] = () => Hold("UILoadingView", "root UILoadingViewCtr");
        EngineHost.Scenes["MainScene"] = () => { };
        EngineHost.Scenes["Battle"] = () => Hold("BattleScene", "root BattleScene");
        EngineHost.Scenes["CreateRole"] = () => Hold("CreateRole", "root Fungus.Flowchart CreateRoleDialog");
        UnityEngine.SceneManagement.SceneManager.LoadScene("UpdateAssets");
    }

    static void Hold(string name, string prefab)
    {
        Object.Instantiate(EngineHost.ReadPrefab(name, prefab)).name = name;
    }
}
