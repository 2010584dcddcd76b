/// <summary>
/// A process-wide seeded random source, so that the same seed replays the same sequence. It keeps
/// two states, and each step multiplies a state's low 16 bits by a constant and adds its high 16
/// bits as a carry. GetNext joins both states into one int. SetSeed derives both states from one
/// seed, and Range maps an output into [min, max).
/// </summary>
public class RandomGenerator
{
    static RandomGenerator instance;

    public static RandomGenerator GetInstance()
    {
        if (instance == null)
        {
            instance = new RandomGenerator();
        }
        return instance;
    }

    private const int accuracy = 10000;

    private int seed;
    private int seed2;
    private int count;

    RandomGenerator()
    {
        seed = 1;
        seed2 = 1;
        count = 0;
    }

    public int Range(int min, int max)
    {
        // An empty or reversed range is widened to one value, so Range(5, 5) returns 5.
        if (max <= min)
        {
            max = min + 1;
        }

        int randomValue = GetNext();
        int range = max - min;
        // Example: Range(3, 8) with an output of 17 gives 17 % 5 = 2, so it returns 5.
        randomValue = randomValue % range;
        return min + randomValue;
    }

    public void SetSeed(int newSeed)
    {
        // A zero state stays zero forever, because 36969 * 0 + 0 is 0, so zero is replaced by 1.
        if (newSeed == 0)
        {
            newSeed = 1;
        }
        this.seed = newSeed;
        this.seed2 = newSeed * 5431 + 4397;
        GetNext();
        // Draws one value to mix the new states, then resets count so that it counts only the
        // draws made after seeding.
        count = 0;
    }

    int GetNext()
    {
        seed = 36969 * (seed & 65535) + (seed >> 16);
        seed2 = 18000 * (seed2 & 65535) + (seed2 >> 16);
        count++;
        int randomValue = (seed << 16) + seed2;
        if (randomValue < 0)
        {
            randomValue *= -1;
        }
        return randomValue;
    }

    float GetNextFloat()
    {
        float randomValue = GetNext();
        randomValue %= accuracy;
        return randomValue / accuracy;
    }
}
