// Stand-in for the Unity engine: Resources, TextAsset and AssetBundle over plain files, and the views (prefabs)
// they load.
//
// Resources.Load(path[, type]) looks in "<Application.dataPath>/Resources":
//   "<path>.prefab.txt"  a view: becomes a GameObject template (kept by Resources, out of the scene, running no
//                        life cycle; the caller Instantiates it, and the copy is live and active);
//   "<path>.txt", ".bytes", ".json", ".xml", ".lua", "<path>"  a TextAsset (text and bytes of the file);
//   nothing there: null for a GameObject/TextAsset/untyped load, a blank placeholder of the asked art type
//   (Texture2D, Material, AudioClip, Mesh, Shader, ...) otherwise, as the art is not shipped.
// AssetBundle.CreateFromFile(path): path is a view file (its root is the bundle's mainAsset) or a folder of
// views ("<name>.prefab.txt"; the one named as the folder, or the only one, is mainAsset); null when missing.
//
// A view "<name>.prefab.txt" has one line per object, the root first, each later object below one given before
// it (ancestors named on a path are made if missing), list order = child order:
//     UI_Mail: MELVERIX.QMailUIController UIPanel
//     UI_Mail/Root/Title: UILabel(text="Mail", fontSize=24)
//     -UI_Mail/Root/Tip: UISprite          (a leading '-' makes the object start inactive)
//     UI_Mail/Root/Close: UIButton BoxCollider(size=(100,40,0)) Owner(target=UI_Mail/Root/Title)
// Paths may also leave out the root's name ("Root/Title"). A component is a type name (full name, or the short
// name when one type has it) from any loaded assembly; "(field=value, ...)" sets fields or properties: numbers,
// bools, enum names, strings ("..." to hold commas), vectors and colours "(x,y[,z[,w]])", lists "[a, b]", and
// for an Object-typed member the path of another object of the view (its GameObject, Transform or the
// component of that type). "GameObject(tag=MainCamera, layer=5)" sets the object's own tag and layer, and
// "Transform(localPosition=(0,10,0))" its placement. A line starting with '#' is a comment.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data ?? new byte[0]; }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".xml", ".lua", "" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string key = path + "|" + systemTypeInstance.FullName;
            if (cache.TryGetValue(key, out Object cached) && Object.Alive(cached)) return cached;
            Object result = LoadFrom(Path.Combine(Application.dataPath, "Resources"), path, systemTypeInstance);
            if (result != null) cache[key] = result;
            return result;
        }

        internal static Object LoadFrom(string folder, string path, Type type)
        {
            string basePath = Path.Combine(folder, path);
            bool wantsObject = type == typeof(Object) || type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type);
            if (wantsObject && File.Exists(basePath + ".prefab.txt"))
            {
                GameObject view = ViewLoader.Load(basePath + ".prefab.txt");
                if (type == typeof(Object) || type.IsInstanceOfType(view)) return view;
                return view.GetComponent(type);
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                foreach (string ext in textExtensions)
                    if (File.Exists(basePath + ext)) return new TextAsset(File.ReadAllBytes(basePath + ext)) { name = Path.GetFileName(path) };
                return null;
            }
            return Placeholder(type, Path.GetFileName(path));
        }

        /// <summary>A blank asset of an art type (the art is not shipped); null for other types.</summary>
        internal static Object Placeholder(Type type, string name)
        {
            Object o;
            if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(2, 2);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
            else if (type == typeof(Shader)) o = Shader.Find(name);
            else if (type == typeof(AudioClip)) o = new AudioClip { length = 1f };
            else if (type == typeof(Mesh)) o = new Mesh();
            else if (type == typeof(AnimationClip)) o = new AnimationClip { length = 1f };
            else if (type == typeof(Sprite)) o = new Sprite { texture = new Texture2D(2, 2) };
            else return null;
            o.name = name;
            return o;
        }

        /// <summary>
        /// Finishes at once and unloads nothing, so Resources' cache keeps every loaded asset,
        /// unlike Unity, which frees assets that nothing references any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Finish(); return op; }
        /// <summary>
        /// Does nothing here, so the asset stays cached and usable, unlike Unity, which frees the
        /// asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public class AssetBundle : Object
    {
        readonly string file, folder;
        Object main;

        AssetBundle(string file, string folder) { this.file = file; this.folder = folder; }

        public static AssetBundle CreateFromFile(string path)
        {
            if (File.Exists(path)) return new AssetBundle(path, null) { name = Path.GetFileNameWithoutExtension(path) };
            if (Directory.Exists(path)) return new AssetBundle(null, path) { name = Path.GetFileNameWithoutExtension(path) };
            return null;
        }
        public static AssetBundle LoadFromFile(string path) { return CreateFromFile(path); }

        public Object mainAsset
        {
            get
            {
                if (Alive(main)) return main;
                if (file != null) main = ViewLoader.Load(file);
                else
                {
                    string[] views = Directory.GetFiles(folder, "*.prefab.txt");
                    string own = Path.Combine(folder, name + ".prefab.txt");
                    if (File.Exists(own)) main = ViewLoader.Load(own);
                    else if (views.Length == 1) main = ViewLoader.Load(views[0]);
                }
                return main;
            }
        }

        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type)
        {
            if (folder != null)
            {
                Object o = Resources.LoadFrom(folder, name, type);
                if (o != null) return o;
            }
            else if (mainAsset is GameObject root && (type == typeof(Object) || type == typeof(GameObject)))
            {
                if (root.name == name) return root;
                Transform t = root.transform.Find(name);
                if (t != null) return t.gameObject;
            }
            // A name the bundle lacks gives a blank placeholder for art types here (null for other
            // types), unlike Unity, which returns null for any asset not in the bundle.
            return Resources.Placeholder(type, name);
        }
        public T LoadAsset<T>(string name) where T : Object { return (T)Load(name, typeof(T)); }
        public Object LoadAsset(string name, Type type) { return Load(name, type); }
        /// <summary>
        /// Gives only views here: a folder bundle builds a new template from each view file on
        /// every call, and a file bundle gives just its root. Unity instead returns every asset in
        /// the bundle, sub-assets included.
        /// </summary>
        public Object[] LoadAll()
        {
            List<Object> all = new List<Object>();
            if (folder != null)
                foreach (string f in Directory.GetFiles(folder, "*.prefab.txt")) all.Add(ViewLoader.Load(f));
            else if (mainAsset != null) all.Add(mainAsset);
            return all.ToArray();
        }
        public Object[] LoadAll(Type type) { return Array.FindAll(LoadAll(), type.IsInstanceOfType); }
        public bool Contains(string name) { return Load(name, typeof(GameObject)) != null; }
        /// <summary>
        /// Only the root view is destroyed, and the bundle stays usable afterwards because
        /// mainAsset reloads it. Unity, when asked, destroys every object loaded from the bundle
        /// and leaves the bundle unusable after any Unload.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && Alive(main)) main.DestroyNow();
            main = null;
        }
    }

    /// <summary>Reads the view files (see the top of this file) into GameObject templates.</summary>
    internal static class ViewLoader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string file)
        {
            string[] lines = File.ReadAllLines(file);
            GameObject root = null;
            Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
            List<Action> references = new List<Action>();
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                string rest = colon < 0 ? "" : line.Substring(colon + 1).Trim();
                bool inactive = path.StartsWith("-");
                path = path.TrimStart('-').Trim().Trim('/');
                GameObject go;
                if (root == null)
                {
                    root = new GameObject(path, true);
                    byPath[""] = root;
                    go = root;
                }
                else go = Ensure(root, byPath, Relative(root, path));
                if (inactive) go.SetActive(false);
                foreach (string spec in SplitTop(rest, ' '))
                    AddComponent(file, n + 1, root, byPath, go, spec, references);
            }
            if (root == null) throw new InvalidDataException("empty view " + file);
            foreach (Action a in references) a();
            return root;
        }

        static string Relative(GameObject root, string path)
        {
            return path == root.name ? "" : path.StartsWith(root.name + "/") ? path.Substring(root.name.Length + 1) : path;
        }

        static GameObject Ensure(GameObject root, Dictionary<string, GameObject> byPath, string rel)
        {
            if (byPath.TryGetValue(rel, out GameObject found)) return found;
            int slash = rel.LastIndexOf('/');
            GameObject parent = slash < 0 ? root : Ensure(root, byPath, rel.Substring(0, slash));
            GameObject go = new GameObject(slash < 0 ? rel : rel.Substring(slash + 1), true);
            go.transform.SetParent(parent.transform, false);
            byPath[rel] = go;
            return go;
        }

        static void AddComponent(string file, int line, GameObject root, Dictionary<string, GameObject> byPath, GameObject go, string spec, List<Action> references)
        {
            int open = spec.IndexOf('(');
            string typeName = open < 0 ? spec : spec.Substring(0, open);
            Type type = typeName.Trim() == "GameObject" ? typeof(GameObject) : ResolveType(typeName);
            if (type == null || !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                throw new InvalidDataException(file + ":" + line + ": unknown component " + typeName);
            Object c = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
            if (open < 0) return;
            string body = spec.Substring(open + 1, spec.LastIndexOf(')') - open - 1);
            foreach (string assignment in SplitTop(body, ','))
            {
                int eq = assignment.IndexOf('=');
                if (eq < 0) continue;
                string member = assignment.Substring(0, eq).Trim();
                string value = assignment.Substring(eq + 1).Trim();
                Type memberType = MemberType(type, member);
                if (memberType == null) throw new InvalidDataException(file + ":" + line + ": " + type.Name + " has no " + member);
                if (NeedsObjects(memberType))
                    references.Add(() => SetMember(c, member, Convert(value, memberType, root, byPath)));
                else SetMember(c, member, Convert(value, memberType, root, byPath));
            }
        }

        static bool NeedsObjects(Type t)
        {
            if (t.IsArray) return NeedsObjects(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return NeedsObjects(t.GetGenericArguments()[0]);
            return typeof(Object).IsAssignableFrom(t);
        }

        internal static Type ResolveType(string name)
        {
            name = name.Trim();
            if (types.TryGetValue(name, out Type cached)) return cached;
            Type found = null;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
                if (t != null) { found = t; break; }
            }
            if (found == null)
            {
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { all = Array.FindAll(e.Types, x => x != null); }
                    foreach (Type t in all)
                        if (t.Name == name && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                    if (found != null) break;
                }
            }
            types[name] = found;
            return found;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static Type MemberType(Type type, string member)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (f != null) return f.FieldType;
                PropertyInfo p = t.GetProperty(member, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) return p.PropertyType;
            }
            return null;
        }

        static void SetMember(object target, string member, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
                PropertyInfo p = t.GetProperty(member, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, value); return; }
            }
        }

        static object Convert(string value, Type type, GameObject root, Dictionary<string, GameObject> byPath)
        {
            value = value.Trim();
            if (type == typeof(string)) return Unquote(value);
            if (value == "null") return null;
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<string> items = SplitTop(value.Trim('[', ']'), ',');
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (string item in items) list.Add(Convert(item, element, root, byPath));
                if (!type.IsArray) return list;
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                string rel = Relative(root, Unquote(value).Trim('/'));
                if (!byPath.TryGetValue(rel, out GameObject go)) throw new InvalidDataException("no object " + value + " in view " + root.name);
                if (type == typeof(GameObject) || type == typeof(Object)) return go;
                return go.GetComponent(type);
            }
            if (type.IsEnum) return Enum.Parse(type, value, true);
            if (type == typeof(bool)) return bool.Parse(value);
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Color) || type == typeof(Rect) || type == typeof(Quaternion))
            {
                float[] f = Array.ConvertAll(value.Trim('(', ')').Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries), s => float.Parse(s, CultureInfo.InvariantCulture));
                float Get(int i, float d) { return i < f.Length ? f[i] : d; }
                if (type == typeof(Vector2)) return new Vector2(Get(0, 0f), Get(1, 0f));
                if (type == typeof(Vector3)) return new Vector3(Get(0, 0f), Get(1, 0f), Get(2, 0f));
                if (type == typeof(Vector4)) return new Vector4(Get(0, 0f), Get(1, 0f), Get(2, 0f), Get(3, 0f));
                if (type == typeof(Rect)) return new Rect(Get(0, 0f), Get(1, 0f), Get(2, 0f), Get(3, 0f));
                if (type == typeof(Quaternion)) return Quaternion.Euler(Get(0, 0f), Get(1, 0f), Get(2, 0f));
                return new Color(Get(0, 1f), Get(1, 1f), Get(2, 1f), Get(3, 1f));
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static string Unquote(string s)
        {
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2).Replace("\\\"", "\"").Replace("\\n", "\n") : s;
        }

        /// <summary>Splits at the separator outside quotes, parentheses and brackets.</summary>
        static List<string> SplitTop(string s, char separator)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= s.Length; i++)
            {
                char ch = i < s.Length ? s[i] : separator;
                if (i < s.Length && ch == '"' && (i == 0 || s[i - 1] != '\\')) quoted = !quoted;
                if (quoted && i < s.Length) continue;
                if (ch == '(' || ch == '[') depth++;
                else if (ch == ')' || ch == ']') depth--;
                else if (ch == separator && depth == 0)
                {
                    string part = s.Substring(start, i - start).Trim();
                    if (part.Length > 0) parts.Add(part);
                    start = i + 1;
                }
            }
            return parts;
        }
    }

    /// <summary>Instantiate: copies a tree with its components; references into the tree point at the copies.</summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject CloneTree(GameObject source, Vector3? position, Quaternion? rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyObject(source, null, map, pairs);
            copy.name = source.name + "(Clone)";
            Transform st = source.transform;
            copy.transform.localPosition = position ?? st.position;
            copy.transform.localRotation = rotation ?? st.rotation;
            copy.transform.localScale = source.transform.parent == null ? st.localScale : st.lossyScale;
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            List<GameObject> tree = new List<GameObject>();
            copy.AddTree(tree);
            foreach (GameObject g in tree) g.isAsset = false;
            GameObject.roots.Add(copy);
            if (copy.activeInHierarchy) PlayerLoopStandIn.ActiveChanged(copy, true);
            return copy;
        }

        static GameObject CopyObject(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, true) { layer = src.layer, tag = src.tag };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
                go.transform.localPosition = src.transform.localPosition;
                go.transform.localRotation = src.transform.localRotation;
                go.transform.localScale = src.transform.localScale;
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.owner = go;
                go.components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in src.transform.children)
                if (!child.destroyed) CopyObject(child.owner, go, map, pairs);
            return go;
        }

        /// <summary>Copies what the engine serializes: public and [SerializeField] fields, auto-property fields, all
        /// fields of engine types and the public read-write properties of plug-in types; deep for lists, arrays
        /// and [Serializable] classes.</summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                // Plug-in stand-ins (global namespace) may keep in private fields what their real library
                // serializes: their public read-write properties are copied too.
                bool plugin = t.Namespace == null && !engine;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if ((f.IsInitOnly && !engine) || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (t == typeof(MonoBehaviour) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false) || engine || f.Name.EndsWith("k__BackingField");
                    if (!serialized || !Copyable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
                if (!plugin) continue;
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (p.GetIndexParameters().Length > 0 || p.GetSetMethod() == null || p.GetGetMethod() == null) continue;
                    if (typeof(Delegate).IsAssignableFrom(p.PropertyType) || !Copyable(p.PropertyType)) continue;
                    try { p.SetValue(to, CopyValue(p.GetValue(from), map)); }
                    catch (TargetInvocationException) { }
                }
            }
        }

        static bool Copyable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Copyable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copyable(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
            }
            Type t = value.GetType();
            if (t.IsValueType) return value;
            object clone = Activator.CreateInstance(t, true);
            for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType) && Copyable(f.FieldType))
                        f.SetValue(clone, CopyValue(f.GetValue(value), map));
            return clone;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
