// Stand-in for the Unity player loop (plain stand-in: builds scenes through SceneBuilder, steps frames on virtual time, sends the messages, clones and destroys objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // Builds scene `index` in code; set by the example or a test.
        public static Action<int> SceneBuilder;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static List<Component> building;
        static int pendingScene = -1;
        static AsyncOperation pendingOp;

        internal static double time;
        internal static int frameCount;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static Vector3 mousePosition;

        internal static string SaveDir
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        // Fresh world: every object destroyed (kept ones too; loaded prefabs and assets stay), time 0,
        // input cleared, Random reseeded.
        public static void Reset()
        {
            pendingScene = -1;
            pendingOp = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && (object)go.m_Transform.m_Parent == null && !go.isTemplate) DestroyNow(go);
            ProcessDestroys();
            coroutines.Clear();
            PlayerPrefs.Forget();
            time = 0;
            frameCount = 0;
            keys.Clear();
            keysDown.Clear();
            keysUp.Clear();
            mousePosition = Vector3.zero;
            // Seeds with a fixed 0, so every run draws the same numbers, whereas a Unity player
            // starts Random from a different seed on each run.
            Random.InitState(0);
            Application.targetFrameRate = -1;
        }

        public static void Boot(int index)
        {
            // The game reads and writes its numbers with a point, as a Unity player does whatever the device's language.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Reset();
            LoadSceneNow(index);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        // One frame: Start, Update, coroutines, LateUpdate, physics, end-of-frame destroys, pending scene load.
        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            MonoBehaviour[] snap = behaviours.ToArray();
            foreach (MonoBehaviour b in snap)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start", null); }
            foreach (MonoBehaviour b in snap)
                if (Runs(b) && b.started) Call(b, "Update", null);
            RunCoroutines();
            foreach (MonoBehaviour b in snap)
                if (Runs(b) && b.started) Call(b, "LateUpdate", null);
            // Physics is stepped once here, after LateUpdate, while Unity steps physics before
            // Update on a fixed timestep that can run zero or several times in one frame.
            Physics.Simulate();
            ProcessDestroys();
            if (pendingScene >= 0)
            {
                int i = pendingScene;
                pendingScene = -1;
                LoadSceneNow(i);
            }
            keysDown.Clear();
            keysUp.Clear();
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && keys.Add(key)) keysDown.Add(key);
            if (!down && keys.Remove(key)) keysUp.Add(key);
        }

        public static void SetMousePosition(Vector3 p) { mousePosition = p; }

        // Components of type T on live objects that are active in the hierarchy.
        public static T[] ActiveComponents<T>()
        {
            List<T> r = new List<T>();
            foreach (GameObject go in objects)
                if (!go.destroyed && (object)go.m_Transform.m_Parent == null && go.m_Active) Collect(go.m_Transform, r);
            return r.ToArray();
        }

        static void Collect<T>(Transform t, List<T> r)
        {
            foreach (Component c in t.gameObject.components)
                if (c is T && !c.destroyed) r.Add((T)(object)c);
            foreach (Transform ch in t.children)
                if (ch.gameObject.m_Active) Collect(ch, r);
        }

        // Sends a message (e.g. OnTriggerEnter with its argument) to every MonoBehaviour on the object.
        internal static void Send(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.destroyed) Call(b, message, arg);
            }
        }

        internal static void RequestScene(int index, AsyncOperation op)
        {
            pendingScene = index;
            pendingOp = op;
        }

        static void LoadSceneNow(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && (object)go.m_Transform.m_Parent == null && !go.keep) DestroyNow(go);
            ProcessDestroys();
            List<Component> prev = BeginBuild();
            try
            {
                if (SceneBuilder != null) SceneBuilder(index);
            }
            finally
            {
                List<Component> built = EndBuild(prev);
                foreach (Component c in built)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && !b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
                }
            }
            if (pendingOp != null) pendingOp.isDone = true;
            pendingOp = null;
        }

        // ---- objects ----

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) behaviours.Add(b);
            if (building != null) building.Add(c);
        }

        // After AddComponent: Awake and OnEnable at once, unless a scene or prefab is being built.
        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && building == null && b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void ToRectTransform(GameObject go)
        {
            Transform old = go.m_Transform;
            RectTransform rt = new RectTransform();
            rt.m_GameObject = go;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            if ((object)old.m_Parent != null) old.m_Parent.children[old.m_Parent.children.IndexOf(old)] = rt;
            foreach (Transform ch in old.children) { ch.m_Parent = rt; rt.children.Add(ch); }
            go.components[go.components.IndexOf(old)] = rt;
            go.m_Transform = rt;
            old.destroyed = true;
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.m_Enabled && !b.enableSent && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Call(b, "OnEnable", null);
            }
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            Call(b, "OnDisable", null);
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (building != null) return;
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list, false);
            foreach (GameObject o in list)
                foreach (Component c in o.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.destroyed || o.activeInHierarchy != active) continue;
                    if (active) Wake(b);
                    else { Disable(b); StopCoroutines(b, null); }
                }
        }

        internal static void EnabledChanged(Behaviour c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || building != null || !b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (b.m_Enabled) Wake(b);
            else Disable(b);
        }

        static void Subtree(GameObject go, List<GameObject> list, bool includeInactive)
        {
            list.Add(go);
            foreach (Transform ch in go.m_Transform.children)
                if (includeInactive || ch.gameObject.m_Active) Subtree(ch.gameObject, list, includeInactive);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.m_Enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Keep(Object target)
        {
            Component c = target as Component;
            Transform t = c != null ? c.transform : ((GameObject)target).transform;
            while ((object)t.m_Parent != null) t = t.m_Parent;
            t.gameObject.keep = true;
        }

        // Destroy takes effect at the end of the frame.
        internal static void QueueDestroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] list = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in list)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject) DestroyNow((GameObject)o);
                    else if (o is Component) DestroyComponent((Component)o);
                    else o.destroyed = true;
                }
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void DestroyNow(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list, true);
            foreach (GameObject o in list)
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour) Disable((MonoBehaviour)c);
            foreach (GameObject o in list)
                foreach (Component c in o.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && b.awoken) Call(b, "OnDestroy", null);
                }
            Transform p = go.m_Transform.m_Parent;
            if ((object)p != null) p.children.Remove(go.m_Transform);
            go.m_Transform.m_Parent = null;
            foreach (GameObject o in list)
            {
                o.destroyed = true;
                foreach (Component c in o.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, null);
                }
            }
        }

        static void DestroyComponent(Component c)
        {
            // A Transform is skipped silently here; Unity also refuses to destroy one, but it logs
            // an error.
            if (c is Transform) return;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b.gameObject.activeInHierarchy) Disable(b);
                if (b.awoken) Call(b, "OnDestroy", null);
                StopCoroutines(b, null);
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        // ---- builds and placeholders ----

        internal static List<Component> BeginBuild()
        {
            List<Component> prev = building;
            building = new List<Component>();
            return prev;
        }

        // Fills the null public engine-typed fields of the components added since BeginBuild.
        internal static List<Component> EndBuild(List<Component> prev)
        {
            List<Component> list = building;
            int n = list.Count;
            try
            {
                for (int i = 0; i < n; i++)
                {
                    Component c = list[i];
                    if (c.destroyed) continue;
                    foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (f.IsInitOnly || !typeof(Object).IsAssignableFrom(f.FieldType) || !IsEngineType(f.FieldType)) continue;
                        if ((object)f.GetValue(c) != null) continue;
                        // Unity leaves a reference field that the scene does not assign as null;
                        // this stub gives most such fields a placeholder, so null checks on them
                        // can come out differently here.
                        Object v = Placeholder(c, f.FieldType, f.Name);
                        if ((object)v != null) f.SetValue(c, v);
                    }
                }
            }
            finally { building = prev; }
            return list;
        }

        static bool IsEngineType(Type t)
        {
            return t.Namespace == "UnityEngine" || (t.Namespace != null && t.Namespace.StartsWith("UnityEngine."));
        }

        // What Unity's scene would have wired: a component already on the object, else a blank child
        // (or a blank asset) named after the field.
        static Object Placeholder(Component owner, Type t, string name)
        {
            if (t == typeof(GameObject) || typeof(Transform).IsAssignableFrom(t))
            {
                GameObject child = new GameObject(name);
                child.m_Transform.SetParent(owner.transform, false);
                child.layer = owner.gameObject.layer;
                if (t == typeof(GameObject)) return child;
                return t == typeof(RectTransform) ? child.AddComponent(t) : child.transform;
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                Component existing = owner.GetComponent(t);
                if ((object)existing != null || t.IsAbstract) return existing;
                // On a Button's or Toggle's object such a field names that control (UIAudio's BTN, TOG): the other kind stays empty.
                if (typeof(UI.Selectable).IsAssignableFrom(t) && (object)owner.GetComponent(typeof(UI.Selectable)) != null) return null;
                GameObject child = new GameObject(name);
                child.m_Transform.SetParent(owner.transform, false);
                child.layer = owner.gameObject.layer;
                return child.AddComponent(t);
            }
            if (t.IsAbstract) return null;
            Object asset = (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            Component comp = original as Component;
            GameObject src = comp != null ? comp.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> pairs = new List<Component>();
            GameObject root = CloneNode(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            root.m_Active = src.isTemplate ? src.templateActive : src.m_Active;
            Transform st = src.m_Transform, rt = root.m_Transform;
            rt.m_LocalPosition = position.HasValue ? position.Value : st.position;
            rt.m_LocalRotation = rotation.HasValue ? rotation.Value : st.rotation;
            foreach (Component c in pairs) CopyFields(c, (Component)map[c], map);
            if (building == null)
            {
                List<GameObject> list = new List<GameObject>();
                Subtree(root, list, false);
                foreach (GameObject o in list)
                    foreach (Component c in o.components.ToArray())
                    {
                        MonoBehaviour b = c as MonoBehaviour;
                        if (b != null && !b.destroyed && o.activeInHierarchy) Wake(b);
                    }
            }
            return comp != null ? map[comp] : root;
        }

        static GameObject CloneNode(GameObject s, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
        {
            GameObject g = new GameObject(s.name);
            g.layer = s.layer;
            g.m_Active = s.m_Active;
            if (s.m_Transform is RectTransform) ToRectTransform(g);
            Transform st = s.m_Transform, gt = g.m_Transform;
            gt.m_LocalPosition = st.m_LocalPosition;
            gt.m_LocalRotation = st.m_LocalRotation;
            gt.m_LocalScale = st.m_LocalScale;
            if ((object)parent != null) { gt.m_Parent = parent; parent.children.Add(gt); }
            map[s] = g;
            map[st] = gt;
            if (st is RectTransform) pairs.Add(st);
            foreach (Component c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(g, n);
                map[c] = n;
                pairs.Add(c);
            }
            foreach (Transform ch in st.children) CloneNode(ch.gameObject, gt, map, pairs);
            return g;
        }

        // Copies the fields of the script (not the engine's own bookkeeping); references inside the
        // cloned tree point to the clones. Other collections and objects keep the clone's own initial value.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            // Private fields are copied too, while Unity's Instantiate copies only serialized
            // fields and leaves the others at the clone's initial values.
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, CopyValue(f.GetValue(src), f.GetValue(dst), map));
            if (src is Behaviour) ((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
        }

        static object CopyValue(object v, object fresh, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Delegate) return fresh;
            if (v is Object) return Remap(v, map);
            Array arr = v as Array;
            if (arr != null)
            {
                Array a = (Array)arr.Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            Type vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)Activator.CreateInstance(vt);
                foreach (object e in (IList)v) l.Add(Remap(e, map));
                return l;
            }
            // A field holding a plain class instance keeps the clone's own initial value, whereas
            // Unity deep-copies fields of serializable classes.
            return fresh != null ? fresh : v;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object, m;
            return (object)o != null && map.TryGetValue(o, out m) ? m : v;
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> d;
            if (!methods.TryGetValue(type, out d)) methods[type] = d = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (d.TryGetValue(name, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod) { m = mi; break; }
            d[name] = m;
            return m;
        }

        // Calls a message if the script has it; an exception is logged and the frame goes on, as in Unity.
        static void Call(MonoBehaviour b, string message, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m == null) return;
            try
            {
                object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
                IEnumerator e = r as IEnumerator;
                if (e != null) StartCoroutine(b, e, null);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException); }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines)
                if ((object)c.owner == owner && (methodName == null || c.methodName == methodName)) c.done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.lastFrame != frameCount && Ready(c)) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waitFor;
            if (w is WaitForSeconds) return time >= c.resumeAt - 1e-6;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            // Any other yield value, including WaitForEndOfFrame and WaitForFixedUpdate, resumes
            // at the next frame's coroutine step, whereas Unity resumes WaitForEndOfFrame at the
            // end of the same frame and WaitForFixedUpdate after the next physics step.
            return true;
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            c.waitFor = y;
            if (y is WaitForSeconds) c.resumeAt = time + ((WaitForSeconds)y).seconds;
            else if (y is IEnumerator) c.waitFor = StartCoroutine(c.owner, (IEnumerator)y, null);
        }
    }
}
