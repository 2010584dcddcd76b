/*
 * A system belongs to one entity and holds components in a dictionary keyed by each component's
 * runtime type name. The extension methods turn a type argument into that name, and
 * QueryEntitySystem reaches sibling systems through the owning entity.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ECS {
    public class BaseSystem {
        private Entity _attachEntity;
        /// <summary>
        /// Keys are simple type names without namespace, so two component types sharing a name
        /// collide, and a subclass instance is stored under the subclass name, not its base's.
        /// </summary>
        private System.Collections.Generic.Dictionary<string,BaseComponent> _componentDic = new System.Collections.Generic.Dictionary<string, BaseComponent>();
        private bool _active = true;

        public BaseSystem(Entity entity) {
            _attachEntity = entity;
             // InitSystem runs inside the base constructor, so an override sees derived field
             // initializers already applied but not anything the derived constructor body assigns.
             InitSystem();
        }

        public bool Active {
            get {
                return this._active;
            }
            set {
                this._active = value;
            }
        }

        public Entity AttachEntity {
            get {
                return this._attachEntity;
            }
        }

        public BaseComponent QueryComponent(string name) {
            if(ComponentExsit(name)) {
                return _componentDic[name];
            }
            return null;
        }

        /// <summary>
        /// A duplicate type name is refused with an error log and false; the existing component is
        /// kept.
        /// </summary>
        public bool AddComponent(BaseComponent compt) {
            if(ComponentExsit(compt.GetType().Name)) {
                Debug.LogErrorFormat("{0} repeat!" , compt.GetType().Name);
                return false;
            }

            _componentDic.Add(compt.GetType().Name , compt);

            return true;
        }

        public bool ComponentExsit(string name) {
            return _componentDic.ContainsKey(name);
        }

        public bool RemoveComponent(string name) {
            if(!ComponentExsit(name)) {
                Debug.LogWarningFormat("{0} not in dic!" , name);
                return false;
            }

            _componentDic.Remove(name);

            return true;
        }
        
        protected virtual void InitSystem() {

        }

    }

    public static class BaseSystemEx
    {
        public static T GetComponent<T>(this BaseSystem system) where T:BaseComponent {
            var target = system.QueryComponent(typeof(T).Name);
            if(target != null)
                return target as T;
            return null;
        }

        public static bool ComponentExsit<T>(this BaseSystem system) where T:BaseComponent {
            return system.ComponentExsit(typeof(T).Name);
        }

        public static bool RemoveComponent<T>(this BaseSystem system) where T : BaseComponent
        {
            return system.RemoveComponent(typeof(T).Name);
        }

        /// <summary>
        /// Returns null with a warning when the system has no entity, and null when the entity
        /// lacks a system of type T.
        /// </summary>
        public static T QueryEntitySystem<T>(this BaseSystem system) where T:BaseSystem {
            if(system.AttachEntity == null) {
                Debug.LogWarning("QueryEntitySystem error ! AttachEntity == null");
                return null;
            }

            return system.AttachEntity.GetSystem<T>();
        }

    }
}
