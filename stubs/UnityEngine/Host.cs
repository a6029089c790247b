// Stand-in for the Unity player's loop: the scene's objects, messages (Awake, OnEnable, Start,
// Update, OnGUI, OnDisable, OnDestroy, OnTriggerEnter), coroutines, delayed Destroy, trigger
// overlaps, Instantiate's copying and scene loads. Not Unity's code; no rendering or physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> pendingDestroys = new List<(Object, float)>();
        static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static bool makingPrefab;

        /// <summary>The scene objects, depth first, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => roots.ToList().SelectMany(Hierarchy);

        internal static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Hierarchy(child.gameObject))
                    yield return g;
        }

        /// <summary>Runs a scene builder: objects made in it wake once it is done, as a loaded scene's do.</summary>
        public static void Load(Action build)
        {
            Unload();
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject go in Objects.ToList())
                if (go.activeInHierarchy) Wake(go);
        }

        /// <summary>Makes an asset: an object outside the scene that Instantiate copies.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            makingPrefab = true;
            try { return new GameObject(name, components); }
            finally { makingPrefab = false; }
        }

        public static void Unload()
        {
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            roots.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            overlaps.Clear();
        }

        /// <summary>A frame's length: 1/Application.targetFrameRate, else 1/60 s.</summary>
        public static float FrameStep => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

        /// <summary>One frame: triggers, Start, Update, coroutines, OnGUI, destroys, then a scene load (true if one loaded).</summary>
        public static bool Frame()
        {
            // Only the messages named in this method are sent, so FixedUpdate, LateUpdate,
            // OnTriggerStay and OnTriggerExit, which Unity also calls, never arrive, and there is
            // no fixed-step physics pass.
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
                }
            foreach (MonoBehaviour b in live)
                if (b.started && Runs(b)) Send(b, "Update");
            StepCoroutines();
            GUI.labels.Clear();
            // OnGUI is sent once a frame here, whereas Unity sends it at least twice a frame, once
            // for each GUI event such as layout and repaint.
            foreach (MonoBehaviour b in Live())
                if (b.started) Send(b, "OnGUI");
            foreach (var entry in pendingDestroys.ToList())
                if (entry.time <= Time.time)
                {
                    pendingDestroys.Remove(entry);
                    DestroyNow(entry.obj);
                }
            return SceneManagement.SceneManager.EndFrame();
        }

        static List<MonoBehaviour> Live() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList();

        static bool Runs(Behaviour b) => !b.destroyed && b.enabledState && b.gameObject.activeInHierarchy;

        internal static void AddRoot(GameObject go)
        {
            if (!makingPrefab && !roots.Contains(go) && !(go.transform != null && go.transform.parent != null)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        static bool InScene(GameObject go)
        {
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            return roots.Contains(t.gameObject);
        }

        internal static void Added(Component c)
        {
            if (!loading && InScene(c.gameObject) && c.gameObject.activeInHierarchy) WakeComponent(c);
        }

        internal static void Activate(GameObject go)
        {
            if (loading || !InScene(go)) return;
            foreach (GameObject g in Hierarchy(go))
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (!c.awoken) WakeComponent(c);
                        else if (c is Behaviour b && b.enabledState) Send(b, "OnEnable");
        }

        internal static void Deactivate(GameObject go)
        {
            if (!InScene(go)) return;
            foreach (GameObject g in Hierarchy(go))
                foreach (Component c in g.components.ToList())
                    if (c.awoken && c is Behaviour b && b.enabledState) Send(b, "OnDisable");
            coroutines.RemoveAll(r => r.owner.gameObject != null && !r.owner.gameObject.activeInHierarchy);
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToList())
                if (!c.awoken) WakeComponent(c);
        }

        static void WakeComponent(Component c)
        {
            c.awoken = true;
            Send(c, "Awake");
            if (c is Behaviour b && b.enabledState && !b.destroyed) Send(b, "OnEnable");
        }

        /// <summary>Calls a message method by name, as Unity does; an exception is logged and the frame goes on.</summary>
        internal static object Send(Component target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                messages[(type, message)] = method;
            }
            if (method == null) return null;
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void StepCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                // Any other yielded value, a bare IEnumerator included, resumes on the next frame,
                // whereas Unity runs a yielded IEnumerator as a nested coroutine and waits for it
                // to end.
                bool ready = c.waitingOn switch
                {
                    WaitForSeconds _ => Time.time >= c.resumeAt,
                    Coroutine inner => inner.done,
                    CustomYieldInstruction custom => !custom.keepWaiting,
                    _ => true,
                };
                if (ready) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            c.waitingOn = c.routine.Current;
            if (c.waitingOn is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) pendingDestroys.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (GameObject g in Hierarchy(go).ToList())
                {
                    foreach (Component c in g.components)
                    {
                        if (c.awoken) Send(c, "OnDestroy");
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabledState && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Sends OnTriggerEnter to both objects when a collider starts to overlap a trigger.</summary>
        static void Physics()
        {
            // No Rigidbody is looked for here, whereas Unity sends trigger messages only when one
            // collider of the pair has a Rigidbody or is a CharacterController; two triggers
            // touching each other are never reported here, and ending an overlap sends nothing.
            List<Collider> colliders = Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && c.HasBounds).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
                foreach (Collider other in colliders.Where(c => !c.isTrigger && c.gameObject != trigger.gameObject))
                    if (trigger.Overlaps(other)) now.Add((trigger, other));
            foreach ((Collider trigger, Collider other) in now.ToList())
                if (!overlaps.Contains((trigger, other)))
                {
                    foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (Runs(b)) Send(b, "OnTriggerEnter", other);
                    foreach (MonoBehaviour b in other.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (Runs(b)) Send(b, "OnTriggerEnter", trigger);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        /// <summary>
        /// Copies a hierarchy. Public fields of values, strings, objects, arrays and lists are copied, and
        /// references into the copied hierarchy point to the copies; anything else keeps the new instance's
        /// initialiser.
        /// </summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy;
            try
            {
                copy = CloneObject(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, (Component)pair.Value, map);
            }
            finally { loading = wasLoading; }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            if (!loading && copy.activeInHierarchy)
                foreach (GameObject g in Hierarchy(copy).ToList())
                    if (g.activeInHierarchy) Wake(g);
            return copy;
        }

        static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.tag = source.tag;
            go.activeState = source.activeState;
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) { RemoveRoot(go); go.transform.SetParentRaw(parent); }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            if (source.transform is RectTransform rs) ((RectTransform)go.transform).sizeDelta = rs.sizeDelta;
            foreach (Component c in source.components.Skip(1))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                n.enabledState = c.enabledState;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
                CloneObject(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Only public fields are read here, whereas Unity's Instantiate also copies private
            // fields marked SerializeField and fields holding Serializable classes, which here
            // keep the new instance's initial values.
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (f.GetCustomAttribute<NonSerializedAttribute>() == null && Copyable(f.FieldType))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static bool Copyable(Type t) =>
            t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsArray && Copyable(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]));

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array a:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    IList copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(CopyValue(item, map));
                    return copy;
                default: return value;
            }
        }
    }
}
