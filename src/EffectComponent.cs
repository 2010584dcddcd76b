using System.Collections.Generic;
using UnityEngine;
using pellanix.assets;
using static GameLog;
public class EffectComponent:MonoBehaviour
{
    private Dictionary<string, GameObject> _effectDic = new Dictionary<string, GameObject>();
    private Vector3 _headEffPos = Vector3.zero;
    private Vector3 _bodyEffPos = Vector3.zero;
    private Vector3 _legEffPos = Vector3.zero;
    private void Awake() {

    }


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
            if (!_effectDic.ContainsKey(name))
            {
                AssetsManager.instance.LoadAssetAsync<GameObject>(FilePathTools.GetUIPath(name), (go) =>
                {
                    var efobj = Object.Instantiate(go);
                    efobj.transform.SetParent(transform, false);
                    efobj.transform.localPosition = _bodyEffPos ;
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
            if(_effectDic.ContainsKey(name))
                _effectDic[name].SetActive(false);
        }
    }



}
