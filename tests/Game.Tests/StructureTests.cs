/*
 * Checks that BattleCommondManager's singleton, reached through GetInstance, through instance and
 * through pellanix.Singleton's instance, is one non-null object.
 */
using Xunit;

public class StructureTests
{
    [Fact]
    public void SingletonReachedByEitherSpellingIsOneInstance()
    {
        var byGetInstance = Singleton<BattleCommondManager>.GetInstance();
        Assert.NotNull(byGetInstance);
        Assert.Same(byGetInstance, Singleton<BattleCommondManager>.instance);
        Assert.Same(byGetInstance, pellanix.Singleton<BattleCommondManager>.instance);
    }
}
