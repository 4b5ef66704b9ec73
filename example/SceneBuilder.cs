using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds scene objects in code, as the editor's scenes and prefabs would hold them. Like the
/// engine's serializer, arrays, lists, strings and serializable class fields start non-null; each
/// empty field of a Component or GameObject type gets a new child holding one, so a panel's texts,
/// images and buttons exist. A type already built once in the scene (a singleton, a panel) is
/// shared instead of built again, and types in Skip are left empty.
/// </summary>
public static class SceneBuilder
{
	public static readonly Dictionary<Type, Component> Shared = new Dictionary<Type, Component>();
	public static readonly HashSet<Type> Skip = new HashSet<Type>();
	static readonly List<Component> _roots = new List<Component>();
	public const int MaxDepth = 4;

	public static T Create<T>(string name, Transform parent = null, bool fill = true) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		else
		{
			_roots.Add(go.transform);
		}
		return fill ? Add<T>(go) : go.AddComponent<T>();
	}

	/// <summary>The live objects built at the top of a scene.</summary>
	public static List<Component> Roots()
	{
		_roots.RemoveAll(r => r == null);
		return new List<Component>(_roots);
	}

	/// <summary>Forgets what was built, before a scene is built anew.</summary>
	public static void Clear()
	{
		Shared.Clear();
		Skip.Clear();
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)Add(go, typeof(T), 0);
	}

	static Component Add(GameObject go, Type type, int depth)
	{
		Component c = go.GetComponent(type);
		if (c == null)
		{
			c = go.AddComponent(type);
		}
		if (!Shared.ContainsKey(type))
		{
			Shared[type] = c;
		}
		Fill(c, c, depth);
		return c;
	}

	public static void Fill(object target, Component owner, int depth)
	{
		for (Type t = target.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly && t != typeof(object); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				bool serialized = f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
				if (!serialized || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || f.GetValue(target) != null && !(f.GetValue(target) is UnityEngine.Object))
				{
					continue;
				}
				object value = f.GetValue(target);
				if (value is UnityEngine.Object uo && uo != null)
				{
					continue;
				}
				object made = Make(f.FieldType, f.Name, owner, depth);
				if (made != null)
				{
					f.SetValue(target, made);
				}
			}
		}
	}

	static object Make(Type type, string name, Component owner, int depth)
	{
		if (type == typeof(string))
		{
			return "";
		}
		if (type.IsArray)
		{
			return Array.CreateInstance(type.GetElementType(), 0);
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			return Activator.CreateInstance(type);
		}
		if (owner == null || depth >= MaxDepth || Skip.Contains(type) || type.IsAbstract || type.IsInterface)
		{
			return null;
		}
		if (type == typeof(GameObject))
		{
			return Child(owner, name);
		}
		if (typeof(Transform).IsAssignableFrom(type))
		{
			return type == typeof(RectTransform) ? Child(owner, name).AddComponent<RectTransform>() : Child(owner, name).transform;
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			if (Shared.TryGetValue(type, out Component shared) && shared != null && type.Assembly != typeof(GameObject).Assembly)
			{
				return shared;
			}
			return Add(Child(owner, name), type, depth + 1);
		}
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type) && type.IsClass && (type.Attributes & TypeAttributes.Serializable) != 0 && type.GetConstructor(Type.EmptyTypes) != null)
		{
			object o = Activator.CreateInstance(type);
			Fill(o, owner, depth + 1);
			return o;
		}
		return null;
	}

	static GameObject Child(Component owner, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(owner.transform, false);
		return go;
	}
}
