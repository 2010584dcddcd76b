/*
 * Gender codes. UNKNOW, at 0, is the default for an unset value.
 */
namespace ET
{
    /// <summary>
    /// 性别
    /// </summary>
    public enum Gender
    {
        UNKNOW = 0,

        MALE = 1,

        FEMALE = 2
    }
}
