/*
 * Pools battle effect objects per effect config ID, with separate pools for effects aimed at
 * monsters and effects aimed at heroes. InitEffectController loads PrefabName1 of each config into
 * the monster pool and PrefabName2 into the hero pool. Each pool starts as a one-element list
 * whose first object is an inactive template. PlayEffect looks up the config, takes a free
 * instance from the matching pool through spawnObj, places it at a transform's world position, and
 * starts it. Playing an ID that has no loaded pool on the requested side does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using pellanix.assets;
using pellanix;
using cfg;
using UnityEngine.Rendering;
using UnityEngine.Events;

public class EffectController : MonoBehaviour
{
    private Dictionary<int, List<BattleEffect>> toMonsterEffects = new Dictionary<int, List<BattleEffect>>();
    private Dictionary<int, List<BattleEffect>> toHeroEffects = new Dictionary<int, List<BattleEffect>>();
    /// <summary>
    /// Must run before PlayEffect, and only once: Dictionary.Add throws if a config ID is already
    /// pooled, including when this is called a second time.
    /// </summary>
    public void InitEffectController()
    {
        foreach(var conf in pellanix.Singleton<GameMainManager>.instance.config.BattleEffects)
        {
            if (string.IsNullOrEmpty(conf.PrefabName1) == false)
            {
                AssetsManager.instance.LoadAsset<GameObject>(FilePathTools.GetEffectPath(conf.PrefabName1), (go) =>
                {
                    // The BattleEffect and SortingGroup components are added when the prefab lacks
                    // them, so every pooled object can be driven the same way. Sorting order 1 and
                    // the UI layer let the effect render within the UI.
                    var obj = Instantiate(go);
                    var be = obj.GetComponent<BattleEffect>();
                    if (be == null)
                    {
                        be = obj.AddComponent<BattleEffect>();
                    }
                    var sort = obj.GetComponent<SortingGroup>();
                    if (sort == null)
                    {
                        sort = obj.AddComponent<SortingGroup>();
                    }
                    sort.sortingOrder = 1;
                    // The template is left inactive, so spawnObj can hand it out as the first free
                    // instance.
                    obj.gameObject.SetActive(false);
                    obj.transform.SetParent(this.transform,false);
                    GameUtils.setLayer(obj.gameObject, LayerMask.NameToLayer("UI"));
                    toMonsterEffects.Add(conf.ID, new List<BattleEffect>() { be });
                });
            }
            if (string.IsNullOrEmpty(conf.PrefabName2) == false)
            {
                AssetsManager.instance.LoadAsset<GameObject>(FilePathTools.GetEffectPath(conf.PrefabName2), (go) =>
                {
                    var obj = Instantiate(go);
                    var be = obj.GetComponent<BattleEffect>();
                    if (be == null)
                    {
                        be = obj.AddComponent<BattleEffect>();
                    }

                    var sort = obj.GetComponent<SortingGroup>();
                    if (sort == null)
                    {
                        sort = obj.AddComponent<SortingGroup>();
                    }
                    sort.sortingOrder = 1;
                    obj.gameObject.SetActive(false);
                    obj.transform.SetParent(this.transform,false);
                    GameUtils.setLayer(obj.gameObject, LayerMask.NameToLayer("UI"));
                    toHeroEffects.Add(conf.ID, new List<BattleEffect>() { be });
                });
            }
        }
    }


    /// <summary>
    /// Returns the first instance in the pool that is inactive in the hierarchy, as it is; when
    /// none is free, it clones element 0, activates the clone and adds it to the pool, so the pool
    /// grows to match the peak number of effects playing at once. Returns null when effID has no
    /// pool on the requested side.
    /// </summary>
    private BattleEffect spawnObj(int effID,bool toMonster)
    {
        if (toMonster)
        {
            if (toMonsterEffects.ContainsKey(effID))
            {
                var effList = toMonsterEffects[effID];
                foreach (var ef in effList)
                {
                    if (!ef.gameObject.activeInHierarchy)
                    {
                        return ef;
                    }
                }
                // The clone is made from element 0, so it copies the state that element has at
                // that moment, not a fresh prefab.
                var obj = Instantiate(toMonsterEffects[effID][0]);
                toMonsterEffects[effID].Add(obj);
                obj.gameObject.SetActive(true);
                obj.gameObject.transform.SetParent(this.transform, false);
                GameUtils.setLayer(obj.gameObject, LayerMask.NameToLayer("UI"));
                return obj;
            }
        }
        else
        {
            if (toHeroEffects.ContainsKey(effID))
            {
                var effList = toHeroEffects[effID];
                foreach(var ef in effList)
                {
                    if(!ef.gameObject.activeInHierarchy)
                    {
                        return ef;
                    }
                }
                var obj = Instantiate(toHeroEffects[effID][0]);
                toHeroEffects[effID].Add(obj);
                obj.gameObject.SetActive(true);
                obj.gameObject.transform.SetParent(this.transform, false);
                GameUtils.setLayer(obj.gameObject, LayerMask.NameToLayer("UI"));
                return obj;
            }
        }
        return null;
    }

    public void PlayEffect(Transform trans, int effectID, int entityID, bool toMonster = true, UnityAction oncomplate = null)
    {
        // The config is checked first, so an unknown ID never touches the pools.
        var conf = Singleton<GameMainManager>.instance.config.GetBattleEffectsByID(effectID);
        if(conf != null)
        {
            var obj = spawnObj(effectID, toMonster);
            if (obj != null)
            {
                // Init gets the config and target entity before Play, and the object is moved to
                // the world position of trans before Play starts.
                obj.Init(conf, entityID);
                obj.transform.position = trans.position;
                obj.Play(oncomplate);
            }
        }
    }
}
