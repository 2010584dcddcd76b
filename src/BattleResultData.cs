/*
 * Carries a finished battle's outcome, hero icon, hero sex and rewards.
 */
using cfg;

public class BattleResultData
{
    public string Icon;
    public SexType heroSex;
    public bool Win;
    public RewardDefine Rewards;
}
