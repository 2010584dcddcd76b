/*
 * Gives each MonoBehaviour subclass one shared instance. On first use, GetInstance builds a
 * GameObject named after the type that survives scene loads. Awake stores whichever instance wakes
 * and calls Init, and OnDestroy clears the slot if it still holds that instance and calls UnInit.
 */
using UnityEngine;
using System.Text;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _inst;

    // Types built on the pellanix MonoSingleton keep their instance there.
    public static T instance { get { return typeof(pellanix.MonoSingleton<T>).IsAssignableFrom(typeof(T)) ? pellanix.MonoSingleton<T>.instance : GetInstance(); } }

    public static T GetInstance()
    {
        if (_inst == null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[").Append(typeof(T).ToString()).Append("]");
            GameObject obj = new GameObject(sb.ToString());
            _inst = obj.AddComponent<T>();
            DontDestroyOnLoad(obj);
        }

        return _inst;
    }

    void Awake()
    {
        // A second instance placed in a scene takes over the slot instead of being destroyed.
        _inst = this as T;
        Init();
    }

    void OnDestroy()
    {
        if (_inst == this as T)
        {
            _inst = null;
        }
        UnInit();
    }

    public void DestroyInstance()
    {
        Destroy(gameObject);
        _inst = null;
    }

    protected abstract void Init();

    protected abstract void UnInit();
}
