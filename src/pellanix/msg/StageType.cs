namespace pellanix.msg
{
    /// <summary>
    /// A stage's type as the config's StageDefine.StageType and StageData.StageType hold it (ints):
    /// 1 a common stage, 2 an elite one (GameModel tells them apart by the same numbers).
    /// </summary>
    public static class StageType
    {
        public const int COMMON_STAGE = 1;
        public const int ELITE_STAGE = 2;
    }
}
