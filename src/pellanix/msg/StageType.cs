/*
 * The stage types a stage's StageType holds (the config's StageType column), as the instance view
 * names them: 1 a common stage, 2 an elite stage (GameModel tests the same two numbers).
 */
namespace pellanix.msg
{
    public static class StageType
    {
        public const int COMMON_STAGE = 1;
        public const int ELITE_STAGE = 2;
    }
}
