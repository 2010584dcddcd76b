/*
 * Checks that reseeding the shared RandomGenerator replays Range's results, that Range(3, 8) stays
 * within 3 to 7, and that Range(5, 5) gives 5.
 */
using Xunit;

public class RandomGeneratorTests
{
    [Fact]
    public void SameSeedReplaysTheSameSequenceWithinRange()
    {
        var rng = RandomGenerator.GetInstance();
        rng.SetSeed(12345);
        var first = new int[20];
        for (int i = 0; i < first.Length; i++) first[i] = rng.Range(3, 8);
        rng.SetSeed(12345);
        for (int i = 0; i < first.Length; i++)
        {
            int v = rng.Range(3, 8);
            Assert.Equal(first[i], v);
            Assert.InRange(v, 3, 7);
        }
        rng.SetSeed(0);
        Assert.Equal(5, rng.Range(5, 5));
    }
}
