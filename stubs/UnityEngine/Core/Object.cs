// Stand-in for the Unity engine's Object (UnityEngine): the base of everything the engine keeps.
// A destroyed object compares equal to null and converts to false; Destroy, DestroyImmediate,
// Instantiate, DontDestroyOnLoad and FindObjectOfType live here.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public partial class Object
    {
        [NonSerialized] string _name;
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;
        internal virtual void SetName(string value) => _name = value;

        static bool Dead(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = Dead(a), bn = Dead(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !Dead(o);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // Removed at the end of the frame (or once t seconds of scaled time have passed).
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Dead(obj)) return;
            EngineHost.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (Dead(obj)) return;
            EngineHost.DestroyNow(obj);
        }

        // Kept when a scene is loaded (applies to the object's whole root).
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (Dead(go)) return;
            go.transform.Root().gameObject.keepOnLoad = true;
        }

        // The first component of type T on an active object (creation order).
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.objects)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T self) return self;
                foreach (Component c in go.components)
                    if (!c.destroyed && c is T found) return found;
            }
            return null;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false, default, default);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, true, position, rotation);
        }
    }
}
