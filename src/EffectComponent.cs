/*
 * Keeps one named UI effect object per name under this component and shows or hides it on request.
 * Effects load asynchronously on the first request to show them. Requests that come in while a
 * load is running are kept in _pendingVis, so the last one requested decides whether the new
 * object starts active.
 */
using System.Collections.Generic;
using UnityEngine;
using pellanix.assets;
using static GameLog;
public class EffectComponent:MonoBehaviour
{
    private Dictionary<string, GameObject> _effectDic = new Dictionary<string, GameObject>();
    private Dictionary<string, bool> _pendingVis = new Dictionary<string, bool>();
    private Vector3 _headEffPos = Vector3.zero;
    private Vector3 _bodyEffPos = Vector3.zero;
    private Vector3 _legEffPos = Vector3.zero;
    private void Awake() {

    }


    /// <summary>
    /// Anchors the head and leg positions at half the RectTransform height: a height of 200 gives y
    /// +100 and −100. It also destroys every effect created so far.
    /// </summary>
    public void InitEffCompt()
    {
        float h = GetComponent<RectTransform>().sizeDelta.y;
        _headEffPos = new Vector3(0, h * 0.5f, 0f);
        _legEffPos = new Vector3(0, -h * 0.5f, 0f);

        foreach(var it in _effectDic)
        {
            Destroy(it.Value);
        }
        _effectDic.Clear();
    }

    public void TipVisible(string name,bool vis)
    {
        if (vis)
        {
            // A load is already in flight, so only the wanted visibility is updated; this avoids a
            // second load of the same effect.
            if (_pendingVis.ContainsKey(name))
            {
                _pendingVis[name] = true;
            }
            else if (!_effectDic.ContainsKey(name))
            {
                _pendingVis[name] = true;
                AssetsManager.instance.LoadAssetAsync<GameObject>(FilePathTools.GetUIPath(name), (go) =>
                {
                    // Reads the last requested visibility and removes the pending entry, so later
                    // calls go straight to the loaded object.
                    bool show = _pendingVis[name];
                    _pendingVis.Remove(name);
                    var efobj = Object.Instantiate(go);
                    efobj.transform.SetParent(transform, false);
                    efobj.transform.localPosition = _bodyEffPos ;
                    efobj.SetActive(show);
                    _effectDic.Add(name, efobj);
                });
                
            }
            else
            {
                _effectDic[name].SetActive(true);
            }
        }
        else
        {
            // Hiding an effect that was never requested does nothing.
            if (_pendingVis.ContainsKey(name))
                _pendingVis[name] = false;
            else if(_effectDic.ContainsKey(name))
                _effectDic[name].SetActive(false);
        }
    }



}
