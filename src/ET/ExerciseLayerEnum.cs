namespace ET
{
    // 内功层
    public enum ExerciseLayerEnum
    {
        // 人
        Ren = 1,
        // 黄
        Huang = 2,
        // 玄
        Xuan = 3,
        // 地
        Di = 4,
        // 天
        Tian = 5,
    }
}
