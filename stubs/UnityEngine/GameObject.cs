// Stand-in for the Unity engine: GameObject (a node of the scene holding components), with the life cycle
// that the engine runs when objects are activated, deactivated and destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        /// <summary>Roots of the scene, in creation order (assets loaded by Resources are not among them).</summary>
        internal static readonly List<GameObject> roots = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        /// <summary>A template held by Resources/AssetBundle: not in the scene, runs no life cycle.</summary>
        internal bool isAsset;
        bool selfActive = true;
        Transform ownTransform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            isAsset = asAsset;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (!asAsset) roots.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is accepted, while Unity keeps layers in 0 to 31 and logs an error otherwise;
        /// Physics.Raycast here shifts by this value, and C# takes the shift count modulo 32.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag, and CompareTag is a plain string comparison; Unity
        /// throws when the tag is not defined in the project, and CompareTag logs an error for an
        /// undefined tag.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public bool activeSelf { get { return selfActive; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || ownTransform.root.owner.isAsset) return false;
                for (Transform t = ownTransform; t != null; t = t.parent)
                    if (!t.owner.selfActive) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            bool before = activeInHierarchy;
            selfActive = value;
            bool after = activeInHierarchy;
            if (before != after) PlayerLoopStandIn.ActiveChanged(this, after);
        }

        // Unity 4 shortcut properties.
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return null;
            foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent r = (RequireComponent)a;
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (need != null && GetComponent(need) == null && !need.IsAbstract) AddComponent(need);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            AttachComponent(c);
            return c;
        }
        public Component AddComponent(string className)
        {
            Type t = ViewLoader.ResolveType(className);
            return t == null ? null : AddComponent(t);
        }

        /// <summary>Puts a built component on this object and starts its life cycle if the object is active.</summary>
        internal void AttachComponent(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (activeInHierarchy) PlayerLoopStandIn.ComponentAdded(c);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return ConvertAll<T>(GetComponents(typeof(T))); }
        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Collect(type, includeInactive, found, true);
            return found.Count > 0 ? found[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ConvertAll<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Collect(type, includeInactive, found, false);
            return found.ToArray();
        }
        void Collect(Type type, bool includeInactive, List<Component> found, bool firstOnly)
        {
            // Only the object's own active flag is checked, so when includeInactive is false,
            // components under an inactive ancestor are still found if their own object is set
            // active. Unity returns only components whose object is active in the hierarchy.
            if (!includeInactive && !selfActive) return;
            foreach (Component c in components)
            {
                if (c.destroyed || !type.IsInstanceOfType(c)) continue;
                found.Add(c);
                if (firstOnly) return;
            }
            foreach (Transform child in ownTransform.children)
            {
                child.owner.Collect(type, includeInactive, found, firstOnly);
                if (firstOnly && found.Count > 0) return;
            }
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        /// <summary>
        /// Components are returned regardless of active state; Unity's GetComponentInParent without
        /// includeInactive skips components on inactive objects.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                Component c = t.owner.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            for (Transform t = ownTransform; t != null; t = t.parent)
                if (includeInactive || t.owner.activeInHierarchy) found.AddRange(t.owner.GetComponents(typeof(T)));
            return ConvertAll<T>(found.ToArray());
        }

        internal static T[] ConvertAll<T>(Component[] items)
        {
            T[] result = new T[items.Length];
            for (int i = 0; i < items.Length; i++) result[i] = (T)(object)items[i];
            return result;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed) received |= PlayerLoopStandIn.CallMessage(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        /// <summary>
        /// The options argument is ignored, and every object in the tree gets DontRequireReceiver,
        /// so no missing-receiver error is ever logged; Unity logs one under RequireReceiver when
        /// nothing receives the message.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in ownTransform.children.ToArray())
                child.owner.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }
        /// <summary>
        /// As with BroadcastMessage, options is ignored and nothing is logged when no receiver
        /// exists; Unity reports the missing receiver under RequireReceiver.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = ownTransform; t != null; t = t.parent)
                t.owner.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>Finds an active object by name, or by path "a/b/c" from a root ("/a/b" = from a root only).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in roots.ToArray())
                {
                    if (root.destroyed || root.name != first) continue;
                    Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                if (name.StartsWith("/")) return null;
                foreach (GameObject go in SceneObjects())
                {
                    Transform t = go.transform.Find(path);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in SceneObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }

        /// <summary>Every live object of the scene, roots in order, each tree depth first.</summary>
        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
                if (!root.destroyed) root.AddTree(all);
            return all;
        }
        internal void AddTree(List<GameObject> all)
        {
            all.Add(this);
            foreach (Transform child in ownTransform.children)
                if (!child.destroyed) child.owner.AddTree(all);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) PlayerLoopStandIn.ActiveChanged(this, false);
            // As Unity does, a parent's OnDestroy runs before its children's (what it moves out of its tree stays).
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb) PlayerLoopStandIn.Destroyed(mb);
                c.destroyed = true;
            }
            foreach (Transform child in ownTransform.children.ToArray()) child.owner.DestroyNow();
            if (ownTransform.parent != null) ownTransform.parent.children.Remove(ownTransform);
            roots.Remove(this);
            destroyed = true;
        }
    }
}
