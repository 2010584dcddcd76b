/*
 * A component knows the system it was created for, which cannot change afterwards, and carries an
 * Active flag that starts false, unlike BaseSystem's.
 */
namespace ECS {
    public class BaseComponent {
        private BaseSystem _attachSystem;
        private bool _active = false;

        public BaseComponent(BaseSystem sys) {
            this._attachSystem = sys;
        }

        public BaseSystem AttachSystem {
            get {
                return this._attachSystem;
            }
        }

        public bool Active {
            get {
                return this._active;
            }

            set {
                this._active = value;
            }
        }

    }
}
