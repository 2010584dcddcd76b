/*
 * An entity is a bag of systems keyed by each system's runtime type name, one system per name. The
 * generic helpers convert a type argument into that name, so a system is found only by its exact
 * type, not by a base type.
 */
namespace ECS {
    using UnityEngine;
    using System.Collections.Generic;

    public class Entity {
        private System.Collections.Generic.Dictionary<string , BaseSystem> _systemDic = new System.Collections.Generic.Dictionary<string , BaseSystem>();

        public Entity() {
        }

        public BaseSystem QuerySystem(string name) {
            if(SystemExsit(name)) {
                return _systemDic[name];
            }
            return null;
        }

        public T QuerySystem<T>() where T : BaseSystem {
            string name = typeof(T).Name;
            var qs = QuerySystem(name);
            return qs as T;
        }

        /// <summary>
        /// A duplicate name logs an error and returns false, leaving the registered system in
        /// place.
        /// </summary>
        public bool AddSystem(BaseSystem sys) {
            if(SystemExsit(sys.GetType().Name)) {
                Debug.LogError("BaseSystem repeat!  ：" + sys.GetType().Name);
                return false;
            }

            _systemDic.Add(sys.GetType().Name , sys);

            return true;
        }
        
        /// <summary>
        /// Unknown names log a warning and return false.
        /// </summary>
        public bool RemoveSystem(string name) {
            if(!SystemExsit(name)) {
                Debug.LogWarningFormat("{0} not in dic!" , name);
                return false;
            }

            _systemDic.Remove(name);
            return true;
        }

        public bool SystemExsit(string name) {
            return _systemDic.ContainsKey(name);
        }

        /// <summary>
        /// Unknown names are ignored without any log, unlike RemoveSystem.
        /// </summary>
        public void SystemActive(string name, bool active) {
            if (SystemExsit(name))
            {
                var target = QuerySystem(name);
                target.Active = active;
            }
        }
    }

    public static class EntityEx
    {
        /// <summary>
        /// Behaves the same as QuerySystem&lt;T&gt;: both return null when nothing is registered
        /// under the name or the stored object is not a T.
        /// </summary>
        public static T GetSystem<T>(this Entity entity) where T : BaseSystem
        {
            var target = entity.QuerySystem(typeof(T).Name);
            if (target != null)
                return target as T;
            return null;
        }

        public static bool RemoveSystem<T>(this Entity entity) where T : BaseSystem
        {
            return entity.RemoveSystem(typeof(T).Name);
        }

        public static bool SystemExsit<T>(this Entity entity) where T : BaseSystem
        {
            return entity.SystemExsit(typeof(T).Name);
        }

        public static void SystemActive<T>(this Entity entity,bool active) where T : BaseSystem
        {
            entity.SystemActive(typeof(T).Name, active);
        }

    }
}
