// Stand-in for the Unity engine's Component and Behaviour (UnityEngine): a part attached to a
// GameObject; lookups are passed on to its GameObject. A Behaviour can be switched on and off.
using System;

namespace UnityEngine
{
    public partial class Component : Object
    {
        [NonSerialized] GameObject _gameObject;

        public GameObject gameObject
        {
            get => _gameObject;
            internal set => _gameObject = value;
        }

        public Transform transform => _gameObject?.transform;

        internal override string GetName() => _gameObject?.name;
        internal override void SetName(string value) { if (!(_gameObject is null)) _gameObject.name = value; }

        /// <summary>
        /// A destroyed component still passes these lookups to its GameObject here; Unity throws
        /// MissingReferenceException when a destroyed component is used.
        /// </summary>
        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => _gameObject.GetComponentInParent<T>(includeInactive);
    }

    public partial class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (!(gameObject is null)) EngineHost.SyncComponent(this);
            }
        }

        public bool isActiveAndEnabled => _enabled && !(gameObject is null) && gameObject.activeInHierarchy;
    }
}
