/// <summary>
/// 战斗事件
/// </summary>
public class BattleEvent : BaseEvent {
    public BattleEvt Evt { get;set; }
    public BattleBaseData BattleData { get; set; }
    public bool IsWin;

    /// <summary>
    /// Type is always BATTLE_EVENT; evt says whether a battle is entered or quit, and isWin is
    /// false when omitted.
    /// </summary>
    public BattleEvent(BattleEvt evt, BattleBaseData data, bool isWin = false)
        : base (EventEnum.BATTLE_EVENT) {
        this.Evt = evt;
        this.BattleData = data;
        this.IsWin = isWin;
    }

    public enum BattleEvt {
        ENTER_BATTLE = 1, //进入战斗
        QUIT_BATTLE = 2, //退出战斗
    }
}
