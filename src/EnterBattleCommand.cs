/*
 * Fungus command that starts a one-on-one battle from two actor ids. It builds the battle data,
 * loads the Battle scene through the Loading scene, and starts the battle in the load callback. It
 * then unloads the CreateRole scene and continues the flowchart right away, without waiting for
 * the battle.
 */
using cfg;
using Fungus;
using Game.Data;
using UnityEngine;
using pellanix;
using UnityEngine.SceneManagement;

[CommandInfo("Custom",
        "EnterBattle",
        "进入战斗")]
public class EnterBattleCommand : Command
{
    public int FriendActorID;
    public int EnemyActorID;
    public int EndDialogID;

    public override void OnEnter()
    {
        base.OnEnter();
        // Built before the scene load so the completion callback captures ready data.
        var battleData = GetBattleData(FriendActorID, EnemyActorID);

        GameMainManager.instance.sceneManager.LoadScene(SceneEnum.Battle, SceneEnum.Loading, LoadSceneMode.Single, 5, () =>
        {

            // The seed comes from Random.Range(0, 99999), whose integer upper bound is exclusive,
            // giving 0 to 99998.
            MonoSingleton<BattleManager>.instance.BattleRun(battleData, 0, 0, Random.Range(0, 99999));
            MonoSingleton<BattleManager>.instance.PlayBattle(MonoSingleton<BattleManager>.instance);
        });

        MonoSingleton<pellanix.SceneManager>.instance.UnLoadScene("CreateRole");

        Continue();
    }

    private BattleBaseData GetBattleData(int mineActorID, int enemyActorID)
    {
        BattleBaseData battleData = new BattleBaseData();
        // EndDialogID is carried on the battle data rather than used by this command.
        battleData.DialogID = EndDialogID;
        battleData.BattleType = BattleType.Null;
        battleData.BackGroundName = "bg_battle_jiedaoyewan";
        ActorsDefine enemyDefine = GameMainManager.instance.config.GetActorsByID(enemyActorID);
        battleData.EnemyList.Add(new BattleHeroData(HeroData.Create(enemyDefine)));
        ActorsDefine mineDefine = GameMainManager.instance.config.GetActorsByID(mineActorID);
        battleData.FriendsList.Add(new BattleHeroData(HeroData.Create(mineDefine)));
        return battleData;
    }
}
