/*
 * Abstract base for UI views that maps Unity's callbacks onto view hooks. Awake runs the
 * subclass's OnAwake, OnEnable and OnDisable map to OnEnter and OnExit, and Show and Close forward
 * to OnShow and OnClose.
 */
using UnityEngine;
using DG.Tweening;

public abstract class IBaseView : MonoBehaviour
{
    protected DOTweenAnimation[] m_Animations_;

    protected int m_Zorder_;

    void Awake()
    {
        OnAwake();

        // The animations are collected after OnAwake, and Unity runs Awake before the first
        // OnEnable, so the first OnEnter already sees this array.
        m_Animations_ = GetComponentsInChildren<DOTweenAnimation>();
    }

    protected abstract void OnAwake();
    public abstract void OnShow(params object[] args);

    void Update()
    {
    }

    void OnEnable()
    {
        OnEnter();
    }

    void OnDisable()
    {
        OnExit();
    }

    public void Show(params object[] args)
    {
        OnShow(args);
    }

    public void Close()
    {
        OnClose();
    }

    protected virtual void OnUpdate()
    {

    }

    protected virtual void OnClose()
    {

    }

    protected virtual void OnEnter()
    {
        if (m_Animations_ != null &&
            m_Animations_.Length > 0)
        {
            foreach (DOTweenAnimation anim in m_Animations_)
            {
                anim.DORestart(false);
            }
        }
    }

    protected virtual void OnExit()
    {
    }

    public void Visible(bool vis)
    {
        gameObject.SetActive(vis);
    }

}
