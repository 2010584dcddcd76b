/*
 * Guide step that records the running guide as done, then raises NextStep so the following step
 * runs at once.
 */
using pellanix;

public class SetGuideDoneStep : BaseStep
{
    public SetGuideDoneStep(GuideStepType stepType) : base(stepType)
    {
    }
    public override void Excute()
    {
        MonoSingleton<GuideManager>.instance.SaveCurGuideDoneData();
        dordetec.EventDispatcher.TriggerEvent("NextStep");
    }
}
