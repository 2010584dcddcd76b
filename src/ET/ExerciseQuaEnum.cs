/*
 * Inner-skill quality grades, numbered from 1 (Green) to 4 (Orange).
 */
namespace ET
{
    // 内功品质
    public enum ExerciseQuaEnum
    {
        Green = 1,
        Blue = 2,
        Purple = 3,
        Orange = 4,
    }
}
