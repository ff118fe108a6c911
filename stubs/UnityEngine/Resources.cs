// Stand-in for Unity's Resources and assets (plain stand-in: text files and prefab descriptions under Resources/ next to the program; art is a blank placeholder named by its path).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static Dictionary<string, Type> types;

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path)
        {
            Object o = LoadPrefab(path);
            // Only prefabs and text files can be found by this call; any other asset gives null.
            return (object)o != null ? o : LoadText(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return (T)(Object)LoadPrefab(path);
            if (typeof(T) == typeof(TextAsset)) return (T)(Object)LoadText(path);
            if (typeof(T) == typeof(Object)) return (T)Load(path);
            string key = typeof(T).Name + ":" + path;
            Object a;
            if (!assets.TryGetValue(key, out a))
            {
                // Any other asset type gives a blank object named by its path, made on first
                // request and then reused. A missing asset never gives null here, unlike Unity,
                // which returns null.
                a = (Object)Activator.CreateInstance(typeof(T), true);
                a.name = path;
                assets[key] = a;
            }
            return (T)a;
        }

        static TextAsset LoadText(string path)
        {
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
            {
                string f = Path.Combine(Root, path + ext);
                if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
            }
            return null;
        }

        // A prefab description is built once into an inactive template; Instantiate clones it.
        static GameObject LoadPrefab(string path)
        {
            GameObject root;
            if (prefabs.TryGetValue(path, out root)) return root;
            string file = Path.Combine(Root, path + ".prefab.json");
            if (!File.Exists(file)) return null;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                List<Component> prev = EngineHost.BeginBuild();
                try
                {
                    List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();
                    root = BuildNode(doc.RootElement, null, 0, fields);
                    foreach (KeyValuePair<Component, JsonElement> p in fields)
                        foreach (JsonProperty prop in p.Value.EnumerateObject())
                            if (prop.Name != "type") SetMember(p.Key, prop.Name, prop.Value, root, path);
                }
                finally { EngineHost.EndBuild(prev); }
            }
            prefabs[path] = root;
            return root;
        }

        static GameObject BuildNode(JsonElement e, Transform parent, int layer, List<KeyValuePair<Component, JsonElement>> fields)
        {
            JsonElement v;
            GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject");
            go.layer = e.TryGetProperty("layer", out v) ? v.GetInt32() : layer;
            bool active = !e.TryGetProperty("active", out v) || v.GetBoolean();
            if ((object)parent == null)
            {
                go.isTemplate = go.keep = true;
                go.templateActive = active;
                go.m_Active = false;
            }
            else
            {
                go.m_Active = active;
                go.m_Transform.SetParent(parent, false);
            }
            Transform t = go.transform;
            if (e.TryGetProperty("position", out v)) t.localPosition = (Vector3)Convert(v, typeof(Vector3), null);
            if (e.TryGetProperty("euler", out v)) t.localEulerAngles = (Vector3)Convert(v, typeof(Vector3), null);
            if (e.TryGetProperty("scale", out v)) t.localScale = (Vector3)Convert(v, typeof(Vector3), null);
            if (e.TryGetProperty("components", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    fields.Add(new KeyValuePair<Component, JsonElement>(go.AddComponent(FindType(c.GetProperty("type").GetString())), c));
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray()) BuildNode(c, go.transform, go.layer, fields);
            return go;
        }

        // Component types by simple name: global namespace first, then any namespace.
        static Type FindType(string name)
        {
            if (types == null)
            {
                types = new Dictionary<string, Type>();
                foreach (Type t in typeof(Object).Assembly.GetTypes())
                    if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && (!types.ContainsKey(t.Name) || t.Namespace == null))
                        types[t.Name] = t;
            }
            Type r;
            if (!types.TryGetValue(name, out r)) throw new Exception("prefab: no component type " + name);
            return r;
        }

        static void SetMember(Component c, string name, JsonElement v, GameObject root, string path)
        {
            FieldInfo f = c.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (f != null) { f.SetValue(c, Convert(v, f.FieldType, root)); return; }
            PropertyInfo p = c.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (p == null || !p.CanWrite) throw new Exception("prefab " + path + ": " + c.GetType().Name + " has no field " + name);
            p.SetValue(c, Convert(v, p.PropertyType, root));
        }

        static object Convert(JsonElement v, Type t, GameObject root)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.Null: return null;
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Number:
                    if (t.IsEnum) return Enum.ToObject(t, v.GetInt32());
                    return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
                case JsonValueKind.String:
                    string s = v.GetString();
                    if (t.IsEnum) return Enum.Parse(t, s);
                    if (s.StartsWith("@") && typeof(Object).IsAssignableFrom(t)) return Ref(root, s.Substring(1), t);
                    return s;
            }
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
            {
                float[] n = new float[4];
                n[3] = 1f;
                int i = 0;
                foreach (JsonElement x in v.EnumerateArray()) n[i++] = x.GetSingle();
                if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
                return new Color(n[0], n[1], n[2], n[3]);
            }
            Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
            List<object> items = new List<object>();
            foreach (JsonElement x in v.EnumerateArray()) items.Add(Convert(x, et, root));
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                return a;
            }
            IList l = (IList)Activator.CreateInstance(t);
            foreach (object o in items) l.Add(o);
            return l;
        }

        // "@a/b": the object at child path a/b under the prefab root ("@" alone is the root).
        static object Ref(GameObject root, string path, Type t)
        {
            Transform tr = root.transform;
            if (path.Length > 0)
                foreach (string part in path.Split('/'))
                {
                    Transform next = null;
                    foreach (Transform ch in tr.children) if (ch.gameObject.name == part) { next = ch; break; }
                    if ((object)next == null) throw new Exception("prefab " + root.name + ": no child " + path);
                    tr = next;
                }
            if (t == typeof(GameObject)) return tr.gameObject;
            if (t.IsInstanceOfType(tr)) return tr;
            return tr.gameObject.GetComponent(t);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are dropped; the sprite only takes the texture's name.
            return new Sprite { name = (object)texture != null ? texture.name : "" };
        }
    }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }
}
