/*
 * Guide step that only stores its view ID in GuideManager.waitUIOpenID and raises nothing; the
 * guide resumes when onViewOpen sees that view as the current window.
 */
using pellanix;
using static pellanix.ui.UISettings;

public class WaitUIOpenStep : BaseStep
{
    public UIViewID viewID;
    public WaitUIOpenStep(GuideStepType tp, UIViewID viewID) : base(tp)
    {
        this.viewID = viewID;
    }
    public override void Excute()
    {
        MonoSingleton<GuideManager>.instance.waitUIOpenID = this.viewID;
    }
    public override string ToString()
    {
        return "WaitUIOpenStep viewID:" + this.viewID;
    }
}
