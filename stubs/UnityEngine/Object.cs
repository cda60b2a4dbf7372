// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] string _name = "";
        [NonSerialized] internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        // Unity's "fake null": a destroyed object tests false.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Uses the short type name, as in "Door (GameObject)", unlike Unity, which writes "Door
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// Destroys obj at the end of the frame in which t seconds have passed (EngineLoop step 6).
        public static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            EngineLoop.pendingDestroys.Add((Time.now + t, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                    go.transform.SetParentRaw(null);
                    // Components are only marked destroyed here, with no OnDisable or OnDestroy
                    // call, unlike Unity, which sends OnDestroy to the MonoBehaviours of a
                    // destroyed object.
                    foreach (var c in go.components) c.destroyed = true;
                    go.destroyed = true;
                    EngineLoop.gameObjects.Remove(go);
                    break;
                // Destroying a Transform destroys its whole GameObject in this stub, unlike Unity,
                // which refuses and logs an error saying to destroy the GameObject instead.
                case Transform t:
                    DestroyNow(t.gameObject);
                    break;
                case Component c:
                    c.gameObject?.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
            EngineLoop.SweepCoroutines();
        }

        /// Live components of the type on active GameObjects.
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = EngineLoop.components.Where(c => c && c.gameObject != null && c.gameObject.activeInHierarchy && type.IsInstanceOfType(c)).ToList();
            var arr = (Object[])Array.CreateInstance(type, list.Count);
            for (int i = 0; i < list.Count; i++) arr[i] = list[i];
            return arr;
        }

        /// Copies a GameObject (or the GameObject of a component) with its children and components.
        /// Returns the copy of what was passed (GameObject or the matching component).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(srcGo, null, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in copy.GetComponentsInChildrenAll()) EngineLoop.CallAwake(c);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag };
            go.activeSelfRaw = src.activeSelf;
            map[src] = go;
            go.transform.SetParentRaw(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                map[c] = go.AttachNew(c.GetType());
            }
            foreach (var child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
#pragma warning disable SYSLIB0050 // [NonSerialized] fields (engine state) are not copied, as in Unity.
                    // Every instance field without [NonSerialized] is copied here, private and
                    // readonly ones too, unlike Unity, which copies only the fields it serializes:
                    // public or [SerializeField], not readonly.
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
#pragma warning restore SYSLIB0050
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out var m)) v = m;
                    else if (v is Array a && !a.GetType().GetElementType().IsValueType)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
                        v = copy;
                    }
                    else if (v is Array va) v = va.Clone();
                    // A List or other plain reference object is shared by original and copy here,
                    // unlike Unity, which gives the copy its own serialized copy.
                    f.SetValue(to, v);
                }
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfRaw = true;
        [NonSerialized] readonly Transform _transform;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            EngineLoop.gameObjects.Add(this);
            _transform = (Transform)AttachNew(typeof(Transform));
        }

        /// Every live GameObject, in creation order (for the host).
        public static IEnumerable<GameObject> all => EngineLoop.gameObjects.ToArray();

        public Transform transform => _transform;
        public Renderer renderer => GetComponent<Renderer>();

        public bool activeSelf => activeSelfRaw;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = _transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfRaw) return false;
                return !destroyed;
            }
        }

        /// Unity 3 property: sets this object only.
        public bool active { set => SetActive(value); }

        public void SetActive(bool value)
        {
            activeSelfRaw = value;
            if (!value) EngineLoop.SweepCoroutines();
        }

        public void SetActiveRecursively(bool value)
        {
            activeSelfRaw = value;
            foreach (var c in _transform.children) c.gameObject.SetActiveRecursively(value);
            if (!value) EngineLoop.SweepCoroutines();
        }

        internal Component AttachNew(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            EngineLoop.components.Add(c);
            return c;
        }

        /// Adds a component and calls its Awake (if it has one).
        public Component AddComponent(Type type)
        {
            var c = AttachNew(type);
            EngineLoop.CallAwake(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// By the simple class name of the component.
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// Components of the type on this object and its descendants that are active in the hierarchy.
        public Component[] GetComponentsInChildren(Type type)
        {
            var list = GetComponentsInChildrenAll().Where(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToList();
            var arr = (Component[])Array.CreateInstance(type, list.Count);
            for (int i = 0; i < list.Count; i++) arr[i] = list[i];
            return arr;
        }

        internal IEnumerable<Component> GetComponentsInChildrenAll()
        {
            foreach (var c in components.ToArray()) yield return c;
            foreach (var child in _transform.children.ToArray())
                foreach (var c in child.gameObject.GetComponentsInChildrenAll()) yield return c;
        }

        /// <summary>
        /// A tag no object carries gives null even when it is not a defined tag, unlike Unity,
        /// which throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) =>
            EngineLoop.gameObjects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineLoop.gameObjects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }

        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public Component GetComponent(string type) => go.GetComponent(type);
        public Component[] GetComponentsInChildren(Type type) => go.GetComponentsInChildren(type);
    }

    public class Transform : Component
    {
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] Transform _parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        /// Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                SetParentRaw(value);
                position = p; rotation = r;
            }
        }

        internal void SetParentRaw(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }

        /// A direct child by name.
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so changing it calls nothing, unlike Unity, where enabling or
        /// disabling a MonoBehaviour on an active GameObject calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        /// Runs the routine at once up to its first yield, then each frame (EngineLoop step 4).
        /// Returns null (and logs) if the GameObject is not active, as Unity does.
        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }
}
