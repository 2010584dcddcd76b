using cfg;
using pellanix;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// When the attached entity begins a skill with the ZhaoShiTag in args[0], grants buff args[2] to a
/// target chosen by args[1]. It listens to TriggerSkillBegin from construction until Stop.
/// </summary>
public class ZhaoShiTriggerBuff : Buff
{
    private ZhaoShiTag tag;
    private TarType targetTar;
    /// <summary>
    /// This is the ID of the buff to grant, which is separate from this buff's own ID.
    /// </summary>
    private int buffID;
    public ZhaoShiTriggerBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        tag = (ZhaoShiTag)args[0];
        targetTar = (TarType)args[1];
        this.buffID = args[2];
        sj.EventDispatcher.AddEventListener<BattleRuntimeData>("TriggerSkillBegin", onTriggerZhaoShi);
    }
    public override void Stop()
    {
        base.Stop();
        sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("TriggerSkillBegin", onTriggerZhaoShi);
    }

    private void onTriggerZhaoShi(BattleRuntimeData runData)
    {
        if (tag == runData.CurSkill.SK.ZhaoshiTag)
        {
            var exePlayer = _attachSystem.AttachEntity as BattleEntity;
            // Skills cast by other entities are ignored.
            if (exePlayer.UID == runData.Sender.UID)
            {
                Debug.Log("招式触发buff");
                BattleEntity curTarget = null;
                if (targetTar == TarType.Self)
                {
                    curTarget = exePlayer;
                } else
                {
                    // Every TarType except Self sends the buff to the first opposing entity, so
                    // that list must not be empty.
                    curTarget = BattleManager.instance.QueryOppEntity(exePlayer.BEType)[0];
                }
                // The attached entity is passed as the source of the granted buff.
                curTarget.BuffSys.AddBuff(exePlayer, buffID);
            }
        }
    }
}
