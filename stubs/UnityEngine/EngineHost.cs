// Stand-in for the Unity engine's player loop (scenes, messages, frames, coroutines, Invoke, Instantiate/Destroy), written from the game's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    // What the start program and the tests drive: scenes by name and frames on the engine's own clock.
    public static class EngineHost
    {
        public static float FrameStep { get { return Engine.frameStep; } set { Engine.frameStep = value; } }
        public static string LoadedScene { get { return Engine.loadedScene; } }
        public static IEnumerable<GameObject> RootObjects { get { return Engine.Roots(); } }
        // Set once the game called Application.Quit().
        public static bool QuitRequested { get { return Engine.quitRequested; } }

        public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
        public static void LoadScene(string name) { Engine.RequestScene(name); }
        public static void Frame() { Engine.Frame(); }

        public static void RunFor(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Engine.frameStep - 1e-4);
            for (int i = 0; i < frames; i++) { Engine.Frame(); Thread.Sleep(1); }
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            double end = Engine.clock + maxSeconds - 1e-6;
            while (!done())
            {
                if (Engine.clock >= end) return false;
                Engine.Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name);
            go.isPrefabRoot = true;
            return go;
        }

        // Sends OnApplicationPause(paused) to the active scripts, as a device suspend/resume would.
        public static void ApplicationPause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }

        public static void Reset() { Engine.Reset(); }
    }

    internal static class Engine
    {
        internal static float frameStep = 0.05f;
        internal static double clock;
        internal static int frame;
        internal static string loadedScene = "";
        internal static string pendingScene;
        internal static bool building;
        internal static int suppress;
        internal static bool quitRequested;
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly HashSet<Component> unfilled = new HashSet<Component>();
        static readonly List<Component> unfilledOrder = new List<Component>();
        const int MaxBlankDepth = 2;

        class InvokeEntry { public MonoBehaviour owner; public string name; public MethodInfo method; public double at; public float repeat; public bool done; }

        // ---------- objects ----------
        internal static void Register(GameObject go) { objects.Add(go); }

        internal static bool Live(Object o) { return !(o is null) && !o.destroyed; }

        internal static bool InScene(GameObject go)
        {
            if (go is null || go.destroyed) return false;
            return !go.transformValue.root.gameObjectValue.isPrefabRoot;
        }

        internal static IEnumerable<GameObject> Roots()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transformValue.parentValue is null && !go.isPrefabRoot) yield return go;
        }

        static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject>();
            void Walk(Transform t) { list.Add(t.gameObjectValue); foreach (Transform c in t.children.ToArray()) Walk(c); }
            Walk(go.transformValue);
            return list;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: '" + type + "' is not a component type.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type)) return go.transformValue;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (need != null && go.GetComponent(need) is null) AddComponent(go, need);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            c.Attached();
            if (building || !InScene(go)) { unfilled.Add(c); unfilledOrder.Add(c); }
            if (c is MonoBehaviour mb) Sync(mb);
            return c;
        }

        static void Attach(GameObject go, Component c)
        {
            c.gameObjectValue = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        // ---------- messages ----------
        static readonly Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
                MethodInfo found = null, other = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        int n = m.GetParameters().Length;
                        if (n == (withArg ? 1 : 0)) { found = m; break; }
                        if (n <= 1 && other == null) other = m;
                    }
                if (found == null && withArg) found = other;
                methodCache[key] = found;
                return found;
            }
        }

        // Calls a message by name if the script has it; exceptions are logged as Unity does.
        internal static void Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withArg);
            if (m == null || (!withArg && m.GetParameters().Length != 0)) return;
            object result;
            try { result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
            if (result is IEnumerator routine) StartCoroutine(mb, routine, null);
        }

        internal static void CallByName(MonoBehaviour mb, string name, object arg)
        {
            if (FindMethod(mb.GetType(), name, arg != null) == null) return;
            Call(mb, name, arg, arg != null);
        }

        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.onEnabled && Live(mb)) Call(mb, message, arg, arg != null);
        }

        // Brings one script's Awake/OnEnable/OnDisable in line with its object's state.
        internal static void Sync(MonoBehaviour mb)
        {
            if (building || suppress > 0) return;
            GameObject go = mb.gameObjectValue;
            bool active = Live(mb) && InScene(go) && go.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
                active = Live(mb) && InScene(go) && go.activeInHierarchy;
            }
            if (!active) StopCoroutines(mb, c => true);
            bool on = active && mb.enabledValue;
            if (on && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
            else if (!on && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
        }

        internal static void SyncComponent(Behaviour b) { if (b is MonoBehaviour mb && !(mb.gameObjectValue is null)) Sync(mb); }

        internal static void SyncTree(GameObject go)
        {
            if (building || suppress > 0 || go is null) return;
            foreach (GameObject g in Subtree(go))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb) Sync(mb);
        }

        static void SyncAll()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) Sync(mb);
        }

        // ---------- frames ----------
        internal static void Frame()
        {
            frame++;
            // The clock moves by exactly FrameStep each frame, whatever the real elapsed time and
            // whatever Time.timeScale is, so WaitForSeconds and Invoke delays here count unscaled
            // stub frames; in Unity both follow scaled game time and stop advancing when timeScale
            // is 0.
            clock += frameStep;
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; DoLoadScene(s); }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.onEnabled && !mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate runs exactly once per frame here, just before Update, whereas Unity runs
            // it zero or more times per frame to keep a fixed physics timestep.
            RunMessage("FixedUpdate");
            RunMessage("Update");
            RunCoroutines(false);
            RunInvokes();
            RunMessage("LateUpdate");
            RunCoroutines(true);
            ProcessDestroys();
        }

        static void RunMessage(string name)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.onEnabled && mb.started && Live(mb)) Call(mb, name);
        }

        internal static void RequestScene(string name)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            pendingScene = name;
        }

        static void DoLoadScene(string name)
        {
            foreach (GameObject root in new List<GameObject>(Roots()))
                if (!root.dontDestroy) DestroyNow(root);
            loadedScene = name;
            building = true;
            try { scenes[name](); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = false; }
            FillPending(null);
            SyncAll();
        }

        internal static void Reset()
        {
            pendingScene = null;
            foreach (GameObject root in new List<GameObject>(Roots())) DestroyNow(root);
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            unfilled.Clear(); unfilledOrder.Clear(); scenes.Clear();
            loadedScene = ""; clock = 0; frame = 0; building = false; suppress = 0; quitRequested = false;
            PlayerPrefs.DeleteAll();
            Screen.ResetState();
            Time.timeScale = 1f;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!Live(owner) || !InScene(owner.gameObjectValue) || !owner.gameObjectValue.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { routine = routine, owner = owner, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (c.finished) return;
            if (!more) { c.finished = true; return; }
            object y = c.routine.Current;
            c.yieldFrame = frame;
            c.waitFor = y;
            if (y is WaitForSeconds ws) c.resumeAt = clock + ws.seconds;
            else if (y is IEnumerator e && !(y is CustomYieldInstruction))
                c.waitFor = StartCoroutine(c.owner, e, null);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is WaitForSeconds) return clock >= c.resumeAt - 1e-6;
            if (w is Coroutine child) return child.finished;
            if (w is CustomYieldInstruction cy)
            {
                try { return !cy.keepWaiting; }
                catch (Exception e) { Debug.LogException(e); return true; }
            }
            return frame > c.yieldFrame;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.finished && Live(c.owner) && Ready(c, endOfFrame)) Step(c);
            coroutines.RemoveAll(c => c.finished || !Live(c.owner));
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (ReferenceEquals(c.owner, owner) && which(c)) c.finished = true;
            coroutines.RemoveAll(c => c.finished);
        }

        // ---------- Invoke ----------
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            MethodInfo m = FindMethod(owner.GetType(), name, false);
            if (m == null || m.GetParameters().Length != 0)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { owner = owner, name = name, method = m, at = clock + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.done) continue;
                if (!Live(e.owner)) { e.done = true; continue; }
                if (clock < e.at - 1e-6) continue;
                if (e.repeat > 0) e.at += e.repeat; else e.done = true;
                try { e.method.Invoke(e.owner, null); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            }
            invokes.RemoveAll(e => e.done);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
                if (ReferenceEquals(e.owner, owner) && (name == null || e.name == name)) e.done = true;
            invokes.RemoveAll(e => e.done);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
                if (!e.done && ReferenceEquals(e.owner, owner) && (name == null || e.name == name)) return true;
            return false;
        }

        // ---------- Destroy ----------
        internal static void Destroy(Object obj, float t)
        {
            if (!Live(obj)) return;
            pendingDestroy.Add(new KeyValuePair<Object, double>(obj, clock + t));
        }

        static void ProcessDestroys()
        {
            foreach (var p in pendingDestroy.ToArray())
                if (clock >= p.Value - 1e-6) { pendingDestroy.Remove(p); DestroyNow(p.Key); }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Live(obj)) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = Subtree(go);
                var scripts = new List<MonoBehaviour>();
                foreach (GameObject g in tree) foreach (Component c in g.components) if (c is MonoBehaviour mb) scripts.Add(mb);
                foreach (MonoBehaviour mb in scripts)
                    if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                foreach (MonoBehaviour mb in scripts)
                    if (mb.awoken) Call(mb, "OnDestroy");
                if (!(go.transformValue.parentValue is null)) go.transformValue.parentValue.children.Remove(go.transformValue);
                go.transformValue.parentValue = null;
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) Forget(c);
                    objects.Remove(g);
                }
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                comp.gameObjectValue.components.Remove(comp);
                Forget(comp);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
            }
            unfilled.Remove(c);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObjectValue;
            if (go is null) return;
            go.transformValue.root.gameObjectValue.dontDestroy = true;
        }

        // ---------- Find ----------
        internal static GameObject FindGameObject(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.name != parts[parts.Length - 1] || !InScene(go) || !go.activeInHierarchy) continue;
                Transform t = go.transformValue;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parentValue;
                    ok = !(t is null) && t.gameObjectValue.name == parts[i];
                }
                if (ok && rooted && !(t.parentValue is null)) ok = false;
                if (ok) return go;
            }
            return null;
        }

        internal static GameObject FindWithTag(string tag)
        {
            // An undefined tag just finds nothing and gives null in this stub, unlike Unity, where
            // FindWithTag throws for a tag that is not defined.
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.tag == tag && InScene(go) && go.activeInHierarchy) return go;
            return null;
        }

        internal static Object FindObjectOfType(Type type)
        {
            List<Object> all = FindObjectsOfType(type);
            return all.Count > 0 ? all[0] : null;
        }

        internal static List<Object> FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !InScene(go) || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found;
        }

        // ---------- blanks for serialized fields left null ----------
        internal static void FillPending(GameObject onlyUnder)
        {
            HashSet<GameObject> under = onlyUnder is null ? null : new HashSet<GameObject>(Subtree(onlyUnder));
            bool was = building;
            building = true;
            try
            {
                foreach (Component c in unfilledOrder.ToArray())
                    if (unfilled.Contains(c) && (under == null || under.Contains(c.gameObjectValue))) Fill(c, 0);
                unfilledOrder.RemoveAll(c => !unfilled.Contains(c));
            }
            finally { building = was; }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
            if (f.IsPublic) return !f.IsDefined(typeof(NonSerializedAttribute), false);
            return f.IsDefined(typeof(SerializeField), false);
        }

        static bool SerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color) || t == typeof(Rect) || t == typeof(Quaternion) || t == typeof(Color32)) return true;
            return !t.IsArray && !t.IsGenericType && IsSerializableClass(t);
        }

        static bool IsSerializableClass(Type t)
        {
#pragma warning disable SYSLIB0050
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace?.StartsWith("System") != true;
#pragma warning restore SYSLIB0050
        }

        static void Fill(Component comp, int depth)
        {
            unfilled.Remove(comp);
            if (!(comp is MonoBehaviour)) return;
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = comp.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                if (t.Assembly == engine) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!Serialized(f) || !(f.GetValue(comp) is null)) continue;
                    object blank = Blank(comp.gameObjectValue, f.Name, f.FieldType, depth);
                    if (blank != null) f.SetValue(comp, blank);
                }
            }
        }

        static object Blank(GameObject owner, string name, Type ft, int depth)
        {
            // Unassigned serialized GameObject and Component fields get new child objects here (a
            // GameObject field's object is left inactive), and other Object fields get fresh
            // instances; in Unity such references stay null when nothing was assigned.
            if (ft == typeof(GameObject))
            {
                var go = new GameObject(name);
                go.transformValue.SetParent(owner.transformValue, false);
                go.activeSelfValue = false;
                return go;
            }
            if (typeof(Component).IsAssignableFrom(ft))
            {
                if (ft.IsAbstract) return null;
                var go = new GameObject(name);
                go.transformValue.SetParent(owner.transformValue, false);
                if (typeof(Transform).IsAssignableFrom(ft)) return go.transformValue;
                Component c = AddComponent(go, ft);
                foreach (Component x in go.components) unfilled.Remove(x);
                if (depth < MaxBlankDepth) foreach (Component x in go.components.ToArray()) Fill(x, depth + 1);
                return c;
            }
            if (ft == typeof(Sprite)) return Sprite.Blank(name);
            if (typeof(Object).IsAssignableFrom(ft))
            {
                if (ft.IsAbstract || ft.GetConstructor(Type.EmptyTypes) == null) return null;
                var o = (Object)Activator.CreateInstance(ft);
                o.name = name;
                return o;
            }
            if (ft == typeof(string)) return "";
            if (ft.IsArray)
                return ft.GetArrayRank() == 1 && SerializableType(ft.GetElementType()) ? Array.CreateInstance(ft.GetElementType(), 0) : null;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                return SerializableType(ft.GetGenericArguments()[0]) ? Activator.CreateInstance(ft) : null;
            if (ft.IsClass && !ft.IsAbstract && SerializableType(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(ft);
            return null;
        }

        // ---------- Instantiate ----------
        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot = null)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObjectValue;
            if (src is null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            if (!building) FillPending(src);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject dst;
            suppress++;
            try
            {
                dst = CloneObject(src, map);
                dst.name = src.name + "(Clone)";
                foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                    if (pair.Key is Component sc) CopyFields(sc, (Component)pair.Value, map);
                Transform t = dst.transformValue;
                if (parent is null) t.localPosition = src.transformValue.position;
                else
                {
                    t.SetParent(parent, false);
                    if (worldStays) t.position = src.transformValue.position;
                }
                if (pos.HasValue) { t.position = pos.Value; t.rotation = rot ?? Quaternion.identity; }
            }
            finally { suppress--; }
            SyncTree(dst);
            return original is GameObject ? dst : map[original];
        }

        static GameObject CloneObject(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            map[src] = dst;
            map[src.transformValue] = dst.transformValue;
            dst.activeSelfValue = src.activeSelfValue;
            dst.tag = src.tag;
            dst.layer = src.layer;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(dst, n);
                map[c] = n;
                if (unfilled.Contains(c)) { unfilled.Add(n); unfilledOrder.Add(n); }
            }
            foreach (Transform child in src.transformValue.children)
            {
                GameObject cc = CloneObject(child.gameObjectValue, map);
                cc.transformValue.parentValue = dst.transformValue;
                dst.transformValue.children.Add(cc.transformValue);
            }
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Transform st)
            {
                var dt = (Transform)dst;
                dt.localPosition = st.localPosition; dt.localScale = st.localScale; dt.localRotation = st.localRotation;
            }
            if (src is Behaviour sb) ((Behaviour)dst).enabledValue = sb.enabledValue;
            // Every instance field is copied, including private fields without SerializeField,
            // dictionaries and delegates (rebound to the clones through the map), whereas Unity's
            // Instantiate copies only serialized fields and leaves the others at the values that
            // construction and field initializers give.
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsStatic) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        internal static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (depth > 6) return v;
            if (v is Array a)
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < a.Length && a.Rank == 1; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return b;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object x in (IList)v) list.Add(CopyValue(x, map, depth + 1));
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var dict = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry x in (IDictionary)v) dict[x.Key] = CopyValue(x.Value, map, depth + 1);
                return dict;
            }
            if (v is Events.UnityEventBase ev) return ev.CloneFor(map);
            if (v is Delegate d) return RemapDelegate(d, map);
            if (IsSerializableClass(type) && !type.IsAbstract)
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }

        internal static Delegate RemapDelegate(Delegate d, Dictionary<Object, Object> map)
        {
            if (d == null) return null;
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                Delegate p = part;
                if (part.Target is Object t && map.TryGetValue(t, out Object nt) && !part.Method.IsStatic)
                    p = Delegate.CreateDelegate(part.GetType(), nt, part.Method);
                result = Delegate.Combine(result, p);
            }
            return result;
        }
    }
}
