/*
 * Defines tutorial guide steps that each act once when Excute is called. The base step does
 * nothing. Each subclass raises one named EventDispatcher event carrying its stored data: a delay,
 * a found GameObject with a rectangle, or hint text with a point.
 */
using UnityEngine;
using sj;

public class BaseStep : IGuideStep
{
    public GuideStepType StepType;
    public BaseStep(GuideStepType stepType)
    {
        this.StepType = stepType;
    }

    public virtual void Excute()
    {
      
    }
}

public class DelayStep : BaseStep
{
    private float delay;
    public DelayStep(GuideStepType tp, float tm) : base(tp)
    {
        this.delay = tm;
    }

    public override void Excute()
    {
        EventDispatcher.TriggerEvent<float>("Delay", this.delay);
    }

    public override string ToString()
    {
        return "DelayStep delay:" + this.delay;
    }
}

public class BlcokMaskStep : BaseStep
{
    private string itemPath;
    private Rect rt;
    /// <summary>
    /// The rectangle is built once from x, y, width and height and passed unchanged with every
    /// event.
    /// </summary>
    public BlcokMaskStep(GuideStepType tp, string itemPath,int x,int y,int width,int height) : base(tp)
    {
        this.itemPath = itemPath;
        this.rt = new Rect(x, y, width, height);
    }

    public override void Excute()
    {
        // The object is looked up when the step runs, not when it is built, so it must exist and
        // be active at that moment. If it is not found, an error is logged and no event is raised.
        GameObject obj = GameObject.Find(itemPath);
        if (obj == null)
        {
            Debug.LogError("找不到控件: " + itemPath);
            return;
        }
        EventDispatcher.TriggerEvent<GameObject, Rect>("BlockMask", obj, rt);
    }

    public override string ToString()
    {
        return "BlcokMaskStep path:" + itemPath;
    }
}

public class GuideInfoStep : BaseStep
{
    private string content;
    private GuideInfoPoint point;
    public GuideInfoStep(GuideStepType tp, string content, GuideInfoPoint point) : base(tp)
    {
        this.content = content;
        this.point = point;
    }

    public override void Excute()
    {
        EventDispatcher.TriggerEvent<string, GuideInfoPoint>("GuideInfo", content, point);
    }

    public override string ToString()
    {
        return "GuideInfoStep : " + content;
    }
}
