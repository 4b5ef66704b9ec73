// Stand-in for the Unity engine's Resources, TextAsset and JsonUtility (UnityEngine): Load reads a
// TextAsset from a file under Resources beside the program whose name without extension matches the
// path, and gives a blank placeholder for missing art (Sprite, Texture2D, ...). JsonUtility reads
// public fields from JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        // The folder read for text assets.
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void ResetState()
        {
            cache.Clear();
        }

        static string Norm(string path) => path.Replace('\\', '/').Trim('/');

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        static Object Load(string path, Type type)
        {
            if (path == null) return null;
            path = Norm(path);
            if (cache.TryGetValue((path, type), out Object hit) && hit) return hit;
            Object made = null;
            // Only text files are read, and a GameObject or Component type always gets null, where
            // Unity returns the prefab stored at that path.
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = FindFile(path);
                if (file != null) made = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            else if (!typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                // Art is not shipped: a blank object of the asked type stands in.
                try { made = (Object)Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { made = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
                made.name = Path.GetFileName(path);
            }
            if (made != null) cache[(path, type)] = made;
            return made;
        }

        static string FindFile(string path)
        {
            string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(path);
            foreach (string f in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")) return f;
            return null;
        }
    }

    public partial class TextAsset : Object
    {
        readonly byte[] _bytes;

        internal TextAsset(byte[] bytes) { _bytes = bytes; }

        public string text
        {
            get
            {
                int skip = _bytes.Length >= 3 && _bytes[0] == 0xEF && _bytes[1] == 0xBB && _bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(_bytes, skip, _bytes.Length - skip);
            }
        }
    }

    public static class JsonUtility
    {
        // Public fields only, as the engine reads them; unknown names are skipped.
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        if (info.Kind != JsonTypeInfoKind.Object) return;
                        for (int i = info.Properties.Count - 1; i >= 0; i--)
                            if (!(info.Properties[i].AttributeProvider is System.Reflection.FieldInfo))
                                info.Properties.RemoveAt(i);
                    },
                },
            },
        };

        /// <summary>
        /// Private fields marked SerializeField are left unset here, because the resolver keeps
        /// only public fields, whereas Unity's JsonUtility fills them too.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
