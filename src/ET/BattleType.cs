/*
 * Numbers the battle modes. Null, at 0, is the value when no mode is set.
 */
namespace ET
{
    public enum BattleType
    {
        Null = 0,
        InstanceZones = 1,//副本
        Contest = 2,//竞技场 
        ResourcePointBoss = 3,//资源点BOSS
        FavorBoss = 4,//好感度BOSS
        Arena = 5,//竞技场
        ClimbTowner = 6,//爬塔
        Wanted = 7,//悬赏
        PublicPit = 8,//万剑穴
        Practice = Null,//本地种子的战斗(剧情),不向服务器验证
        Normal = Null,
    }
}
