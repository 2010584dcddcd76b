/*
 * Gives each component type T one shared instance, kept on a GameObject named MainManager that
 * survives scene loads.
 */
using UnityEngine;

namespace pellanix {
    /// <summary>
    /// 组件类单例基类
    /// 组件类继承该类，可直接使用该类获取到该组件的单例对象
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour {
        static T _instance;
        public static T instance {
            get {
                //如果已存在实例，说明已经挂载在场景中，直接返回
                if (_instance == null) {
                    // The getter reuses an existing MainManager or creates one. AddComponent runs
                    // the new component's Awake, which stores it in _instance, and the getter
                    // returns that.
                    GameObject go = GameObject.Find("MainManager");
                    if (go == null) {
                        go = new GameObject("MainManager");
                    }

                    //新建一个实例，挂载在MainManager中
                    go.AddComponent<T>();
                    DontDestroyOnLoad(go);
                }
                return _instance;
            }
        }

        public virtual void Awake() {
            _instance = this as T;
        }

        public virtual void OnDestroy() {
            // Clears the field only if the object being destroyed is the stored one, so a later
            // get builds a fresh instance.
            if (_instance == this as T) {
                _instance = null;
            }
        }
    }
}
