// Stand-in for the Unity engine's Instantiate copying (UnityEngine): copies a GameObject tree with its
// components and their serialized field values (public and [SerializeField] fields of the game's
// scripts, all non-[NonSerialized] fields of the stand-ins), deep-copying arrays, lists and
// [Serializable] classes; references to objects inside the copied tree point at the copies, other
// references are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly stubs = typeof(Cloner).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original is null || original.destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                var copy = (Object)New(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root = CloneTree(src, map);
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, 0);
            root.name = src.name + "(Clone)";
            Transform rt = root.transform;
            if (parent is null && !placed && !(src.transform.parentField is null))
            {
                rt.lp = src.transform.position;
                rt.lr = src.transform.rotation;
            }
            if (!(parent is null)) rt.AttachRaw(parent);
            if (placed)
            {
                rt.position = position;
                rt.rotation = rotation;
            }
            EngineHost.Sync(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            go.activeField = src.activeField;
            if (src.transform.GetType() != typeof(Transform)) go.AttachRaw((Transform)New(src.transform.GetType()));
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var d = (Component)New(c.GetType());
                go.AttachRaw(d);
                map[c] = d;
            }
            foreach (Transform child in src.transform.children)
                if (!child.destroyed) CloneTree(child.gameObject, map).transform.AttachRaw(go.transform);
            return go;
        }

        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] found)) return found;
            var list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                bool ours = t.Assembly == stubs;
                foreach (FieldInfo f in t.GetFields(flags))
                {
#pragma warning disable SYSLIB0050
                    if (f.IsNotSerialized) continue;
#pragma warning restore SYSLIB0050
                    if (!ours && (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly)) continue;
                    if (Serializable(f.FieldType, ours)) list.Add(f);
                }
            }
            return fieldCache[type] = list.ToArray();
        }

        // Whether the engine would save a field of this type (lax: also any stand-in class).
        static bool Serializable(Type t, bool lax)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType(), lax);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0], lax);
            // Any struct passes this check; Unity saves a field whose struct type is declared in a
            // game script only when that struct is marked [Serializable].
            if (t.IsValueType) return true;
            if (t.IsInterface || t.IsAbstract || t == typeof(object)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (lax && t.Assembly == stubs);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
                if (TryCopy(f.GetValue(src), map, depth, out object v)) f.SetValue(dst, v);
        }

        static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = v;
            // A null value stays null in the copy; Unity's serializer does not keep null for a
            // field of a [Serializable] class, and the copy gets a new instance there instead.
            if (v == null || v is string) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object mapped)) copy = mapped;
                return true;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum) return true;
            if (v is Delegate || depth >= 10) return false;
            if (t.IsValueType)
            {
                if (t.Assembly != stubs && t.Assembly != typeof(object).Assembly)
                {
                    copy = RuntimeHelpers.GetObjectValue(v);
                    CopyFields(v, copy, map, depth + 1);
                }
                return true;
            }
            if (v is Array a)
            {
                Array arr = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (TryCopy(a.GetValue(i), map, depth + 1, out object e)) arr.SetValue(e, i);
                copy = arr;
                return true;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                    nl.Add(TryCopy(item, map, depth + 1, out object e) ? e : null);
                copy = nl;
                return true;
            }
            if (!Serializable(t, true)) return false;
            // The copy takes the value's runtime type; Unity's plain serialization goes by the
            // field's declared type, so a subclass held in a base-class field comes back as the
            // base class.
            copy = New(t);
            CopyFields(v, copy, map, depth + 1);
            return true;
        }
    }
}
