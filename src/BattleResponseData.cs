/// <summary>
/// Carries a battle's result. The constructor fixes the battle, stage and random seed, which are
/// then exposed read-only, while AtkerWin is a public field that callers set afterwards.
/// </summary>
public class BattleResponseData
{
    int stageID;
    int battleID;
    int randSeed;

    public bool AtkerWin;

    public int StageID
    {
        get
        {
            return stageID;
        }
    }

    public int BattleID
    {
        get
        {
            return battleID;
        }
    }

    public int RandSeed
    {
        get
        {
            return randSeed;
        }
    }

    public BattleResponseData(int _battleID, int _stageID, int _randSeed)
    {
        this.battleID = _battleID;
        this.stageID = _stageID;
        this.randSeed = _randSeed;
    }
}
