/*
 * Guide step that resolves two scene objects by path, a dragged item and its target, and raises
 * ItemDragMask with both. If either lookup returns null, the error names both paths and no event
 * is raised.
 */
using UnityEngine;

public class ItemDragMaskStep : BaseStep
{
    private string itemPath;
    private string targetItemPath;
    public ItemDragMaskStep(GuideStepType tp, string itemPath, string targetPath) : base(tp)
    {
        this.itemPath = itemPath;
        this.targetItemPath = targetPath;
    }
    public override void Excute()
    {
        GameObject go = GameObject.Find(itemPath);
        GameObject target = GameObject.Find(targetItemPath);
        if (go == null || target == null)
        {
            Debug.LogErrorFormat("找不到控件: [{0}] - [{1}]", itemPath, targetItemPath);
            return;
        }
        dordetec.EventDispatcher.TriggerEvent("ItemDragMask", go, target);
    }
    public override string ToString()
    {
        return string.Format("ItemDragMaskStep itemPath={0} , targetPath={1}", itemPath, targetItemPath);
    }
}
