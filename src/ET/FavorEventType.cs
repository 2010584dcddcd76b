/*
 * Kinds of affection dialogue event, numbered from 1.
 */
namespace ET
{
    /// <summary>
    /// 好感度对话事件类型
    /// </summary>
    public enum FavorEventType
    {
        Dialog = 1,//对话框
        Story = 2,//剧情
        Battle = 3,//战斗
    }
}
