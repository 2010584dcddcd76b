/*
 * Levels within an inner-skill layer, from 0 to 5. Levels 1–3 are the first three, and 4 and 5 are
 * named stages.
 */
namespace ET
{
    // 内功层下的层次
    public enum ExerciseLayerLvEnum
    {
        Lv_0 = 0,
        // 前三层
        Lv_1 = 1,
        Lv_2 = 2,
        Lv_3 = 3,
        
        // 入门
        Lv_4 = 4,
        // 大成
        Lv_5 = 5,
    }
}
