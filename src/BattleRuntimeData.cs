/*
 * Describes one skill use for skill events: its caster, targets, deaths, damage and crit.
 */
using System.Collections.Generic;

public class BattleRuntimeData
{
    public RuntimeSkill CurSkill;
    public List<BattleEntity> Opps = new List<BattleEntity>();
    public BattleEntity Sender;
    public List<BattleEntity> DeadActors = new List<BattleEntity>();
    public int Damage;
    public bool IsCrit;
    public int AtkDamage;
}
