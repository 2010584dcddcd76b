/*
 * Guide step that finds a scene object by hierarchy path and raises ItemClickedMask with it; if
 * GameObject.Find returns null it logs an error and raises nothing.
 */
using UnityEngine;

public class ItemClickedMaskStep : BaseStep
{
    private string itemPath;
    public ItemClickedMaskStep(GuideStepType tp, string itemPath) : base(tp)
    {
        this.itemPath = itemPath;
    }
    public override void Excute()
    {
        GameObject go = GameObject.Find(itemPath);
        if (go == null)
        {
            Debug.LogError("找不到控件: " + itemPath);
            return;
        }
        dordetec.EventDispatcher.TriggerEvent("ItemClickedMask", go);
    }
    public override string ToString()
    {
        return "ItemClickedMaskStep path:" + itemPath;
    }
}
