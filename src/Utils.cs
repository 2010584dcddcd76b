/*
 * Battle odds: values in ten-thousandths (10000 = 100 %). Every draw comes from UnityEngine.Random,
 * which BattleManager seeds with the battle's seed, so a battle repeats from its seed.
 */
public static class Utils
{
    public static float ToPerMill(int value)
    {
        return value / 10000f;
    }

    /// <summary>True with probability per (0..1).</summary>
    public static bool CheckPerMill(float per)
    {
        return UnityEngine.Random.Range(0, 10000) < per * 10000f;
    }

    /// <summary>True with probability num / 10000.</summary>
    public static bool CheckPerMillByNum(int num)
    {
        return UnityEngine.Random.Range(0, 10000) < num;
    }
}
