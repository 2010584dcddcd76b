/*
 * Loads assets from Unity Resources, prefixing a folder per asset kind, and instantiates prefabs;
 * sprites come through AtlasMgr instead, and LoadRes asks AtlasMgr to load its atlases.
 */
using UnityEngine;

public class LoadMgr : Singleton<LoadMgr> {

    public void LoadRes()
    {
        Singleton<AtlasMgr>.GetInstance().LoadAtlas();
    }

    public GameObject GetObject(string path, Transform parent = null)
    {
        return _loadObject(path, parent);
    }

    /// <summary>
    /// Instantiates ui/name and returns its component T, adding one when the prefab lacks it.
    /// </summary>
    public T GetUI<T>(string name, Transform parent = null)
        where T : MonoBehaviour
    {
        GameObject go = _loadObject("ui/" + name, parent);        
        T result = go.GetComponent<T>();
        if (result == null)
        {
            result = go.AddComponent<T>();
        }
        return result;
    }

    public Sprite GetSprite(string spriteName)
    {
        return AtlasMgr.GetInstance().GetSprite(spriteName);
    }

    public Material GetMaterial(string matName)
    {
        return Resources.Load<Material>("material/" + matName);
    }

    public AudioClip GetAudioClip(string clipName)
    {
        return Resources.Load<AudioClip>("audio/" + clipName);
    }

    public Font GetFont(string fontName)
    {
        return Resources.Load<Font>("font/" + fontName);
    }

    public GameObject GetPrefab(string prefabName)
    {
        return Resources.Load<GameObject>("prefab/" + prefabName);
    }
    /// <summary>
    /// Returns null if the prefab is missing. Otherwise the clone is parented with
    /// worldPositionStays false and its local position and scale are reset, so it sits at the
    /// parent's origin at unit scale whatever the prefab stored.
    /// </summary>
    private GameObject _loadObject(string path, Transform parent = null)
    {
        Debug.Log(path);
        var go = Resources.Load<GameObject>(path);
        if (go == null)
        {
            Debug.LogErrorFormat("_loadObject error! [{0}]", path);
            return null;
        }
        go = GameObject.Instantiate<GameObject>(go);
        if (go == null)
        {
            Debug.LogErrorFormat("_loadObject Instantiate error! [{0}]", path);
            return null;
        }
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
