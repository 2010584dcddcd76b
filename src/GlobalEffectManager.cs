/*
 * Shows effects under an "Effects" child that has its own orthographic camera drawing only the
 * Effect layer on top of other cameras. ShowEffect builds that root and camera when it is missing,
 * then either restarts a cached instance or loads the prefab named in names, instantiates it under
 * the root, caches it and plays it. A type with an empty name or no entry in names does nothing.
 */
using pellanix;
using pellanix.assets;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全局特效管理
/// </summary>
public class GlobalEffectManager : pellanix.MonoSingleton<GlobalEffectManager>
{
    Transform root;

    string ROOT_NAME = "Effects";

    Dictionary<EffectEnum, GameObject> dic = new Dictionary<EffectEnum, GameObject>();

    /// <summary>
    /// Maps each effect to its asset name; an empty name is skipped without loading.
    /// </summary>
    Dictionary<EffectEnum, string> names = new Dictionary<EffectEnum, string>
    {
        { EffectEnum.GetGold,string.Empty},
        

    };

    public override void Awake()
    {
        base.Awake();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// 显示特效
    /// </summary>
    /// <param name="type"></param>
    public void ShowEffect(EffectEnum type)
    {
        // An existing child with the root name is reused before a new one is built.
        if (root == null)
            root = transform.Find(ROOT_NAME);

        if(root == null)
        {
            root = GameUtils.CreateGameObject(transform, ROOT_NAME).transform;
            var obj = GameUtils.CreateGameObject(root, "Camera");
            obj.transform.localPosition = new Vector3(0, 0, -1);
            var cam = obj.AddComponent<Camera>();
            cam.orthographic = true;
            cam.cullingMask = LayerMask.GetMask("Effect");
            // Clearing only depth keeps what lower-depth cameras drew, so effects render over the
            // scene.
            cam.clearFlags = CameraClearFlags.Depth;
            cam.depth = 10;
        

            // The cache is emptied whenever a new root is built, so only instances made under the
            // current root are reused.
            dic = new Dictionary<EffectEnum, GameObject>();
        }



        if (dic.ContainsKey(type))
        {
            Show(dic[type]);
        }
          
        else if (names.ContainsKey(type))
        {
            if (string.IsNullOrEmpty(names[type]))
                return;
            var path = FilePathTools.GetEffectPath(names[type]);
            MonoSingleton<AssetsManager>.instance.LoadAssetAsync<GameObject>(path, res =>
            {
                var tmp = GameObject.Instantiate(res, root);
                // The Effect layer is what makes the instance visible to the effect camera.
                GameUtils.setLayer(tmp, LayerMask.NameToLayer("Effect"));

                tmp.transform.localPosition = Vector3.zero;
                tmp.transform.localScale = Vector3.one;




                dic.Add(type, tmp);

                Show(dic[type]);
            });
        }


    }

    void Show(GameObject go)
    {
        // Turning the object off and on again re-runs its enable logic, so effects that start when
        // enabled replay from the start.
        go.SetActive(false);
        go.SetActive(true);
    }

    public enum EffectEnum
    {
        GetGold = 1,
        
    }
}
