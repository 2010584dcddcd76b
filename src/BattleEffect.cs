/*
 * Pooled battle visual tied to one entity. Init copies the effect ID and duration from a config
 * row and stores the owning entity's UID. Play activates the object and starts a coroutine that
 * returns it to the pool after Duration seconds. While enabled, the effect also listens for the
 * "HudunBuffDisappear" and "TriggerHuDunBreak" dispatcher events and returns early when either
 * names its own entity. Returning to the pool runs the optional completion callback, zeroes the
 * IDs and deactivates the object, and deactivating removes the listeners through OnDisable.
 */
using UnityEngine;
using UnityEngine.Events;

public class BattleEffect : MonoBehaviour
{
    public int EffectID;
    public int Duration;
    public int EntityID;
    private float playTime;
    private UnityAction onComplateHander;
    private bool run;

    public GameObject parent { get; private set; }

    void OnEnable()
    {
        dordetec.EventDispatcher.AddEventListener<BattleEntity, int>("HudunBuffDisappear", onHudunBuffDisappear);
        dordetec.EventDispatcher.AddEventListener<BattleEntity>("TriggerHuDunBreak", onDisapear);
    }

    void OnDisable()
    {
        dordetec.EventDispatcher.RemoveEventListener<BattleEntity, int>("HudunBuffDisappear", onHudunBuffDisappear);
        dordetec.EventDispatcher.RemoveEventListener<BattleEntity>("TriggerHuDunBreak", onDisapear);
    }

    public void Init(cfg.BattleEffectsDefine conf, int entityID)
    {
        EffectID = conf.ID;
        Duration = conf.Duration;
        EntityID = entityID;
    }

    public void Play(UnityAction oncomplate = null)
    {
        playTime = 0;
        run = true;
        gameObject.SetActive(true);
        onComplateHander = oncomplate;
        StartCoroutine(_delay());
    }

    void onHudunBuffDisappear(BattleEntity e, int remain)
    {
        onDisapear(e);
    }

    void onDisapear(BattleEntity e)
    {
        // Events for any other entity UID are ignored, so many effects can listen at once and only
        // the matching one is pooled.
        if (e.UID == EntityID)
            toPool();
    }

    System.Collections.IEnumerator _delay()
    {
        yield return new WaitForSeconds(Duration);
        toPool();
    }

    void toPool()
    {
        run = false;
        if (onComplateHander != null)
        {
            onComplateHander();
        }
        // The completion callback runs before these resets, so it can still read EffectID and
        // EntityID. Clearing them lets the pooled object be given new values by Init.
        Duration = 0;
        EffectID = 0;
        EntityID = 0;
        gameObject.SetActive(false);
    }
}
