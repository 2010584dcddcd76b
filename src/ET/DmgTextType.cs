/*
 * Kinds of damage text. Normal is 0, and Posion, at 4, marks dot damage.
 */
namespace ET
{
    public enum DmgTextType
    {
        Normal = 0,
        Crit = 1,
        PlayerDmgNormal = Normal,
        PlayerDmgCrit = Crit,
        RecoverHp = 2,
        RecoverMp = 3,

        // dot
        Posion = 4
    }
}
