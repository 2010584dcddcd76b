/// <summary>
/// Declares a singleton type with an empty constructor and no other members.
/// </summary>
public class BattleCommondManager:Singleton<BattleCommondManager>
{
    public BattleCommondManager()
    {
    }
}
