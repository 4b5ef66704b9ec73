// Stand-in for the Unity engine's GameObject (UnityEngine): a named node holding a Transform and
// components, active or not; AddComponent runs Awake/OnEnable like the engine, GetComponent* search
// the object, its children or its parents, and Find looks up active objects by name or path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeField = true;
        // A prefab root: kept out of the scene, so nothing in it is active.
        [NonSerialized] internal bool isAsset;
        [NonSerialized] internal bool keepOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            AttachRaw(new Transform());
            EngineHost.Track(this);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is kept as the layer here; Unity accepts only 0 to 31 and logs an error
        /// otherwise.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => activeField;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeField) return false;
                Transform p = transform.parent;
                return p is null ? !isAsset : p.gameObject.activeInHierarchy;
            }
        }

        // Active here and in every parent, prefab or not (what the component lookups check).
        internal bool ActiveChain => !destroyed && activeField && (transform.parentField is null || transform.parentField.gameObject.ActiveChain);

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            EngineHost.Sync(this);
        }

        // Adds the component without running any engine message.
        internal void AttachRaw(Component c)
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                if (components.Count > 0 && components[0] is Transform) components[0] = t;
                else components.Insert(0, t);
                transform = t;
            }
            else components.Add(c);
            EngineHost.Register(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform))
            {
                if (transform is RectTransform existing) return existing;
                return transform.BecomeRect();
            }
            // UI parts live on a RectTransform, as the engine requires.
            if (!(transform is RectTransform) && (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) || typeof(Canvas).IsAssignableFrom(type)))
                transform.BecomeRect();
            // Components named by RequireComponent are not added here, unlike Unity's
            // AddComponent, which adds them too.
            Component c = (Component)Activator.CreateInstance(type, true);
            AttachRaw(c);
            EngineHost.SyncComponent(c);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>
        /// On a destroyed GameObject these give null or an empty result here, since its components
        /// are marked destroyed too; Unity throws MissingReferenceException.
        /// </summary>
        public T GetComponent<T>() => (T)(object)FindComponent(typeof(T));
        public Component GetComponent(Type type) => FindComponent(type);

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list, true);
            return list.Count > 0 ? list[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list, false);
            return list.ToArray();
        }

        static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool firstOnly)
        {
            if (!includeInactive && !go.ActiveChain) return false;
            foreach (Component c in go.components)
            {
                if (!c.destroyed && c is T t)
                {
                    list.Add(t);
                    if (firstOnly) return true;
                }
            }
            foreach (Transform child in go.transform.children)
                if (Collect(child.gameObject, includeInactive, list, firstOnly) && firstOnly) return true;
            return false;
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                if (!includeInactive && !t.gameObject.ActiveChain) continue;
                foreach (Component c in t.gameObject.components)
                    if (!c.destroyed && c is T found) return found;
            }
            return default;
        }

        // The first active object with that name, or whose path of names ends with "a/b".
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                {
                    if (t is null || t.gameObject.name != parts[i]) { match = false; break; }
                }
                if (match && (!rooted || t is null)) return go;
            }
            return null;
        }
    }
}
