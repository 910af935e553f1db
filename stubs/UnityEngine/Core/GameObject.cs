// Stand-in for the Unity engine: GameObject (activation, components, find, messages).
using System;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        internal bool isAsset;
        bool active = true;
        public int layer;
        public string tag = "Untagged";
        public bool isStatic;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Engine.buildingAsset > 0;
            this.components.Add(new Transform { owner = this });
            all.Add(this);
            foreach (Type t in components) AddComponent(t);
            Engine.Refresh(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset) return false;
                for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
                return true;
            }
        }
        /// <summary>
        /// Always gives the active scene in this stub, unlike Unity, which gives the scene the
        /// object belongs to, such as the separate scene that holds DontDestroyOnLoad objects.
        /// </summary>
        public Scene scene { get { return SceneManager.GetActiveScene(); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                var replaced = (Transform)Activator.CreateInstance(type, true);
                replaced.owner = this;
                replaced.TakeOver(transform);
                components[0] = replaced;
                return replaced;
            }
            // RequireComponent and DisallowMultipleComponent are not honoured here. Unity adds the
            // required components first and refuses to add a second copy of a component marked
            // DisallowMultipleComponent.
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children.ToList()) Collect(child.gameObject, includeInactive, list);
        }
        /// <summary>
        /// Inactive parents are searched too in this stub, whereas Unity's GetComponentInParent
        /// skips inactive GameObjects unless includeInactive is true.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && !o)) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                bool rooted = name.StartsWith("/");
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject go in all.ToList())
                {
                    if (go.destroyed || go.isAsset || go.name != parts[0]) continue;
                    if (rooted && go.transform.parent != null) continue;
                    Transform t = go.transform.Find(string.Join("/", parts.Skip(1)));
                    if (parts.Length == 1) t = go.transform;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in all) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// Any tag string is accepted here, unlike Unity, which throws for a tag that is not
        /// defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        // As in Unity, messages are not sent to inactive objects.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour && !c.destroyed) received |= Engine.CallWith(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// The options argument is ignored, because each object gets the message with
        /// DontRequireReceiver. No error is logged when nothing receives it, unlike Unity when
        /// RequireReceiver is given.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (GameObject go in GetComponentsInChildren<Transform>().Select(t => t.gameObject).ToList())
                go.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
        }
        /// <summary>
        /// The options argument is ignored here in the same way as in BroadcastMessage.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            transform.SetParent(null, true);
            DestroyTree();
        }
        void DestroyTree()
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
            bool wasActive = activeInHierarchy;
            foreach (Component c in components.ToList())
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.enableCalled) { mb.enableCalled = false; Engine.Call(mb, "OnDisable"); }
                    mb.StopAllCoroutines();
                    if (mb.awoken) Engine.Call(mb, "OnDestroy");
                }
                c.destroyed = true;
            }
            destroyed = true;
            all.Remove(this);
        }

        // A deep copy of this object, its components and children; map records original -> copy.
        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name);
            copy.active = active;
            copy.layer = layer;
            copy.tag = tag;
            map[this] = copy;
            Transform t = (Transform)copy.AddComponent(transform.GetType());
            t.CopyLocalFrom(transform);
            map[transform] = t;
            foreach (Component c in components.Skip(1))
            {
                if (c.destroyed) continue;
                var cc = (Component)c.MemberwiseCloneObject();
                cc.ResetForCopy(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToList())
            {
                GameObject cg = child.gameObject.CopyTree(map);
                cg.transform.SetParentLocal(t);
            }
            return copy;
        }
    }
}
