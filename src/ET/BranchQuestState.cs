/*
 * States of a branch quest choice. Null, at 0, is the unset default.
 */
namespace ET
{
    public enum BranchQuestState
    {
        Null = 0,
        UnSelected = 1,
        Selected = 2,
    }
}
