/*
 * A view with no behavior of its own: OnAwake and OnShow are empty and the other hooks defer to
 * IBaseView, so enabling it just restarts its tweens.
 */
using UnityEngine;

public class MapView : IBaseView
{
    protected override void OnAwake()
    {
        
    }

    public override void OnShow(params object[] args)
    {
        
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnEnter()
    {
        base.OnEnter();
    }

    protected override void OnExit()
    {
        base.OnExit();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }
}
