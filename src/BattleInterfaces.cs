/// <summary>
/// Declares the contracts battle code shares: ability pieces that are set on and off a BattleEntity
/// and run against BattleRuntimeData, hooks for the prepare, start, pause, resume and end phases, a
/// save-skills callback and MultipleHpInfo colour bands.
/// </summary>
internal interface IAbilityFunction
{
    void OnSet(BattleEntity e);
    void OffSet(BattleEntity e);
    void Excute(BattleRuntimeData runData);
    void Reset();
}

internal interface IBattleProcess
{
    void BattleProcessPrepare();
    void BattleProcessStart();
    void BattleProcessPause();
    void BattleProcessResume();
    void BattleProcessEnd();
}


public struct MultipleHpInfo
{
    public float MinHp;
    public float MaxHp;
    public UnityEngine.Color FillColor;
}
