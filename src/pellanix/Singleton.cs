/*
 * Lazily creates one shared T on the first read of instance, using T's parameterless constructor.
 * Destroy clears the stored object, so the next read builds a fresh one.
 */
namespace pellanix
{
    /// <summary>
    /// 单例的类
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T _instance = default(T);

        public static T instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }

        public void Destroy()
        {
            _instance = default(T);
        }
    }
}
