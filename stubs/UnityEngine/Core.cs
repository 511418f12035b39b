// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform), Unity's messages called by name, coroutines, Destroy and Instantiate.
// The host drives frames through EngineHost (EngineHost.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model with all scene roots in one static list. Destroy only queues
    /// an object until Runtime.DestroyPending runs. Runtime finds message methods such as Awake,
    /// OnEnable, OnDisable and OnDestroy by reflection, and calls them as activation, enabling or
    /// destruction changes. Coroutines share one list, and Runtime.RunCoroutines resumes those
    /// whose wait is over; its atEnd flag decides whether WaitForEndOfFrame waits or the other
    /// waits are checked. Instantiate copies a hierarchy's serialized fields, and references into
    /// the original are pointed at the clone.
    /// </summary>
    public class Object
    {
        private string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.m_Destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_Destroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_Destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && m_Destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original);
        }

        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !Runtime.PendingDestroy.Contains(obj))
            {
                Runtime.PendingDestroy.Add(obj);
            }
        }

        // There is one scene and no scene loads, so every object already outlives them.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in Runtime.Roots.ToArray())
            {
                Component c = Runtime.FindActive(root, type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        // Activation state as last announced to the components (Awake/OnEnable/OnDisable).
        internal bool m_Announced;
        private readonly RectTransform m_Transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object is laid out as UI here, so its transform is a RectTransform.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            m_InScene = inScene;
            if (inScene)
            {
                Runtime.Roots.Add(this);
                m_Announced = true;
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; ; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf || t.m_GameObject.m_Destroyed)
                    {
                        return false;
                    }
                    if (t.m_Parent == null)
                    {
                        return t.m_GameObject.m_InScene;
                    }
                }
            }
        }

        // Active along its own chain of parents, whether or not in the scene (prefab assets too).
        internal bool ActiveLocally
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (value != m_ActiveSelf)
            {
                m_ActiveSelf = value;
                Runtime.Announce(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (ActiveLocally)
            {
                Collect(this, found);
            }
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            foreach (Component c in go.m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                if (child.m_GameObject.m_ActiveSelf)
                {
                    Collect(child.m_GameObject, found);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type) == null)
                {
                    AddComponent(req.m_Type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (m_Announced && c is Behaviour b)
            {
                Runtime.Wake(b);
            }
            return c;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject == null ? null : m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject == null ? base.name : m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Started;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    if (m_Awoken && m_GameObject.m_Announced)
                    {
                        Runtime.Send(this, value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Runtime.Coroutines.Add(c);
            c.Step(false);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Runtime.Coroutines)
            {
                if (c.m_Owner == this)
                {
                    c.m_Done = true;
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private object m_Wait;
        private int m_WaitFrame;
        private bool m_WaitAtEnd;
        private float m_ResumeAt;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        // Runs until the routine yields something to wait for, or ends.
        internal void Step(bool atEnd)
        {
            while (m_Stack.Count > 0 && !m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Runtime.Report(e, m_Owner, "coroutine");
                    break;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Wait = top.Current;
                m_WaitFrame = EngineHost.FrameCount;
                m_WaitAtEnd = atEnd;
                if (m_Wait is WaitForSeconds w)
                {
                    m_ResumeAt = Time.time + w.m_Seconds;
                }
                return;
            }
            m_Done = true;
        }

        internal bool Ready(bool atEnd)
        {
            if (m_Wait is WaitForEndOfFrame)
            {
                return atEnd && (m_WaitFrame < EngineHost.FrameCount || !m_WaitAtEnd);
            }
            if (atEnd || m_WaitFrame >= EngineHost.FrameCount)
            {
                return false;
            }
            if (m_Wait is WaitForSeconds)
            {
                return Time.time >= m_ResumeAt;
            }
            if (m_Wait is WWW www)
            {
                return www.isDone;
            }
            if (m_Wait is Coroutine c)
            {
                return c.m_Done;
            }
            return true;
        }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        [SerializeField]
        private Vector3 m_LocalPosition;
        [SerializeField]
        private Vector3 m_LocalScale = Vector3.one;
        [SerializeField]
        private Quaternion m_LocalRotation;

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        // Positions add up along the parents (scale and rotation are not applied to them).
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = m_Parent != null ? m_Parent.m_Children : null;
            if (siblings != null)
            {
                siblings.Remove(this);
                siblings.Add(this);
            }
            else if (m_GameObject.m_InScene)
            {
                Runtime.Roots.Remove(m_GameObject);
                Runtime.Roots.Add(m_GameObject);
            }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            else
            {
                Runtime.Roots.Remove(m_GameObject);
            }
            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
            else
            {
                m_GameObject.m_InScene = true;
                Runtime.Roots.Add(m_GameObject);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            Runtime.Announce(m_GameObject);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            // Euler angles are added up here. Unity's Rotate instead multiplies the current
            // rotation by Quaternion.Euler(eulerAngles), by default in local space.
            m_LocalRotation = Quaternion.Euler(m_LocalRotation.m_Euler + eulerAngles);
        }

        public Vector3 TransformVector(Vector3 vector)
        {
            // Only the scales of this transform and its parents are applied. Unity's
            // TransformVector also applies their rotations, so a rotated hierarchy gives a
            // different vector here.
            for (Transform t = this; t != null; t = t.m_Parent)
            {
                vector = new Vector3(vector.x * t.m_LocalScale.x, vector.y * t.m_LocalScale.y, vector.z * t.m_LocalScale.z);
            }
            return vector;
        }
    }

    // Laid out plainly: anchoredPosition is the local position, the rect is sizeDelta around it.
    public sealed class RectTransform : Transform
    {
        [SerializeField]
        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField]
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField]
        private Vector2 m_SizeDelta = new Vector2(100, 100);

        public Rect rect
        {
            get { return new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y); }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { m_AnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { m_AnchorMax = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }
    }

    // The scene and the calling of Unity's messages.
    internal static class Runtime
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly HashSet<string> s_Reported = new HashSet<string>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        // Calls a message method (public or private, on the type or a base) by name.
        internal static void Send(Behaviour b, string message)
        {
            MethodInfo m = FindMessage(b.GetType(), message);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b, message);
            }
        }

        internal static bool HasMessage(Behaviour b, string message)
        {
            return FindMessage(b.GetType(), message) != null;
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            if (!s_Messages.TryGetValue((type, message), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Messages[(type, message)] = found;
            }
            return found;
        }

        // Like Unity's console, the exception is logged and the frame goes on; a repeat is logged once.
        internal static void Report(Exception e, Object context, string where)
        {
            string text = "Exception in " + context.GetType().Name + "." + where + ": " + string.Join("\n",
                e.ToString().Split('\n').Where(l => !l.Contains("at System.Reflection") && !l.Contains("at InvokeStub_")));
            if (s_Reported.Add(text))
            {
                Console.WriteLine(text);
            }
        }

        // Awake on first activation, then OnEnable when enabled.
        internal static void Wake(Behaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.m_Destroyed && b.m_GameObject.m_Announced)
            {
                Send(b, "OnEnable");
            }
        }

        // Tells the components of a subtree whose activation changed (activation, deactivation, new parent).
        internal static void Announce(GameObject go)
        {
            if (go.m_Destroyed)
            {
                return;
            }
            bool now = go.activeInHierarchy;
            if (now != go.m_Announced)
            {
                go.m_Announced = now;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!(c is Behaviour b) || b.m_Destroyed || go.m_Announced != now)
                    {
                        continue;
                    }
                    if (now)
                    {
                        Wake(b);
                    }
                    else
                    {
                        StopCoroutines(b);
                        if (b.enabled && b.m_Awoken)
                        {
                            Send(b, "OnDisable");
                        }
                    }
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Announce(child.m_GameObject);
            }
        }

        private static void StopCoroutines(Behaviour b)
        {
            foreach (Coroutine c in Coroutines)
            {
                if (c.m_Owner == (object)b)
                {
                    c.m_Done = true;
                }
            }
        }

        internal static Component FindActive(GameObject go, Type type)
        {
            if (!go.m_ActiveSelf || go.m_Destroyed)
            {
                return null;
            }
            Component own = go.GetComponent(type);
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in go.transform.m_Children)
            {
                Component c = FindActive(child.m_GameObject, type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        // The active and enabled behaviours of the scene, parents before children.
        internal static List<Behaviour> ActiveBehaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject root in Roots.ToArray())
            {
                CollectActive(root, list);
            }
            return list;
        }

        private static void CollectActive(GameObject go, List<Behaviour> list)
        {
            if (!go.m_ActiveSelf || go.m_Destroyed)
            {
                return;
            }
            foreach (Component c in go.m_Components)
            {
                if (c is Behaviour b && b.enabled && !b.m_Destroyed)
                {
                    list.Add(b);
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                CollectActive(child.m_GameObject, list);
            }
        }

        internal static bool Live(Behaviour b)
        {
            return !b.m_Destroyed && b.enabled && b.m_GameObject.activeInHierarchy;
        }

        internal static void RunCoroutines(bool atEnd)
        {
            foreach (Coroutine c in Coroutines.ToArray())
            {
                if (!c.m_Done && c.Ready(atEnd))
                {
                    c.Step(atEnd);
                }
            }
            Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void DestroyPending()
        {
            while (PendingDestroy.Count > 0)
            {
                Object o = PendingDestroy[0];
                PendingDestroy.RemoveAt(0);
                if (o.m_Destroyed)
                {
                    continue;
                }
                if (o is GameObject go)
                {
                    DestroyObject(go);
                }
                else if (o is Component c && !(c is Transform))
                {
                    DestroyComponent(c);
                }
                else
                {
                    o.m_Destroyed = true;
                }
            }
        }

        private static void DestroyObject(GameObject go)
        {
            go.m_ActiveSelf = false;
            Announce(go);
            List<GameObject> all = new List<GameObject>();
            Subtree(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is Behaviour b && b.m_Awoken)
                    {
                        Send(b, "OnDestroy");
                    }
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
            if (go.transform.m_Parent != null)
            {
                go.transform.m_Parent.m_Children.Remove(go.transform);
            }
            Roots.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                StopCoroutines(b);
                if (b.m_Awoken && b.enabled && c.m_GameObject.m_Announced)
                {
                    Send(b, "OnDisable");
                }
                if (b.m_Awoken)
                {
                    Send(b, "OnDestroy");
                }
            }
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
        }

        internal static void Subtree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Subtree(child.m_GameObject, all);
            }
        }
    }

    // Instantiate: clones a hierarchy, copying the serialized fields of every component and pointing
    // references that lead inside the original at the matching objects of the clone.
    internal static class Cloner
    {
        internal static Object Instantiate(Object original)
        {
            GameObject source = original is Component comp ? comp.gameObject : original as GameObject;
            if (source == null)
            {
                // An Object that is neither a GameObject nor a Component comes back as the same
                // instance. Unity's Instantiate makes a new copy of such an object, for example a
                // ScriptableObject.
                return original;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            clone.m_InScene = true;
            Runtime.Roots.Add(clone);
            Runtime.Announce(clone);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_Components)
            {
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.m_GameObject = copy;
                    copy.m_Components.Add(n);
                    map[c] = n;
                }
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.m_GameObject, map);
                childCopy.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(childCopy.transform);
            }
            return copy;
        }

        // Serialized fields: public or [SerializeField], not [NonSerialized], no delegates.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, Map(f.GetValue(from), map));
            }
        }

        private static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            if (value is Events.UnityEventBase e)
            {
                Events.UnityEventBase copy = (Events.UnityEventBase)Activator.CreateInstance(value.GetType(), true);
                copy.m_Persistent.AddRange(e.m_Persistent.Select(c => new KeyValuePair<Object, MethodInfo>((Object)Map(c.Key, map), c.Value)));
                return copy;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Map(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(Map(item, map));
                }
                return copy;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsGenericType
                && type.Namespace != "System")
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        private sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Object a, Object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(Object o)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
