// Stand-in for the Unity engine's player loop: scene registry and loading, the frame loop
// (Start, FixedUpdate, physics, Update, coroutines and Invoke, LateUpdate, visibility, destroys,
// scene change), message dispatch by reflection with exceptions logged, and the printed lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>Where the printed lines (scene, text, show, anim, sound, ...) go.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>While set, new objects are assets (prefabs): outside the scene, never started.</summary>
        public static bool MakingAssets;
        public static readonly List<string> BuildOrder = new List<string>();
        public static string SceneName { get; private set; } = "";
        public static bool QuitRequested { get; internal set; }
        public static bool Quit { get; private set; }
        internal static bool Unloading;

        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Component> components = new List<Component>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<(KeyCode key, bool press, bool hold)> pendingKeys = new List<(KeyCode, bool, bool)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<Component> changed = new List<Component>();
        private static string pendingScene;
        private static bool building;
        private static long order;

        /// <summary>Clears every scene, asset, input and clock state, and seeds Random.</summary>
        public static void Reset(int seed)
        {
            BuildOrder.Clear(); builders.Clear(); objects.Clear(); components.Clear(); routines.Clear();
            invokes.Clear(); toDestroy.Clear(); pendingKeys.Clear(); changed.Clear(); Resources.registry.Clear();
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
            Input.mousePosition = Vector3.zero;
            Time.time = 0;
            SceneName = ""; pendingScene = null; QuitRequested = Quit = false; MakingAssets = false;
            Random.rng = new System.Random(seed);
            PhysicsStep.Reset();
        }

        public static void RegisterScene(string name, Action builder)
        {
            BuildOrder.Add(name);
            builders[name] = builder;
        }

        public static void RegisterAsset(string path, Object asset) =>
            Resources.registry.Add(new KeyValuePair<string, Object>(path, asset));

        public static void Print(string line)
        {
            if (!building) Out.WriteLine(line);
        }

        internal static void Changed(Component c)
        {
            if (!changed.Contains(c)) changed.Add(c);
        }

        /// <summary>The screen: animator parameters, texts and colours that differ from the last frame.</summary>
        private static void PrintChanged()
        {
            foreach (var c in changed)
                if (!c.destroyed && !c.gameObject.isAsset) c.PrintChanges();
            changed.Clear();
        }

        /// <summary>A Graphic's or Light's colour, when it differs from the one last shown.</summary>
        internal static void PrintColor(Component c, ref Color shown, Color color)
        {
            if (shown.Equals(color)) return;
            shown = color;
            if (c.gameObject.activeInHierarchy) Print("color " + c.gameObject.name + ": " + color);
        }

        // ---- input from the host ----

        public static void Press(KeyCode key) => pendingKeys.Add((key, true, false));
        public static void Hold(KeyCode key) => pendingKeys.Add((key, false, true));
        public static void Release(KeyCode key) => pendingKeys.Add((key, false, false));
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        private static void ApplyInput()
        {
            Input.down.Clear();
            Input.up.Clear();
            foreach (var (key, press, hold) in pendingKeys)
            {
                if (press) { Input.down.Add(key); Input.up.Add(key); }
                else if (hold) { if (Input.held.Add(key)) Input.down.Add(key); }
                else if (Input.held.Remove(key)) Input.up.Add(key);
            }
            pendingKeys.Clear();
        }

        // ---- objects ----

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Register(Component c)
        {
            c.order = order++;
            components.Add(c);
        }

        internal static List<GameObject> LiveObjects() => objects;
        internal static IEnumerable<Component> LiveComponents() => components.ToArray();

        /// <summary>A component added while the game runs is woken at once, as in Unity.</summary>
        internal static void Added(Component c)
        {
            if (!building && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) Wake(c);
        }

        private static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled) Send(c, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (building || go.isAsset) return;
            foreach (var c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (nowActive) Wake(c);
                else if (c.awoken && c is Behaviour b && b.enabled)
                {
                    Send(c, "OnDisable");
                    StopRoutines(c);
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
        }

        internal static void EnabledChanged(Behaviour b, bool running)
        {
            if (building || b.gameObject.isAsset) return;
            Send(b, running ? "OnEnable" : "OnDisable");
        }

        public static void Destroy(Object obj)
        {
            if (!Object.IsNull(obj) && !obj.destroyPending)
            {
                obj.destroyPending = true;
                toDestroy.Add(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c.awoken && c.Running && c is Behaviour) Send(c, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
                StopRoutines(c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (var c in map.Values)
                if (c is Component comp) Remap(comp, map);
            if (!copy.isAsset && !building)
                foreach (var c in Descendants(copy))
                    if (c.gameObject.activeInHierarchy) Wake(c);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) { bool b = building; building = true; go.SetActive(false); building = b; }
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPos = source.transform.localPos;
            go.transform.localRot = source.transform.localRot;
            go.transform.localScl = source.transform.localScl;
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                // MemberwiseClone copies every field, private and unserialized ones included, and
                // after Remap only arrays of engine objects get fresh copies. Unity's Instantiate
                // copies the serialized data instead, so in Unity an unserialized field starts
                // from its initializer.
                var copy = c.MemberwiseClone();
                copy.awoken = copy.started = copy.destroyed = copy.destroyPending = false;
                copy.Cloned();
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParentLocal(go.transform);
            return go;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
                        f.SetValue(c, copy);
                    }
                }
        }

        private static IEnumerable<Component> Descendants(GameObject go)
        {
            foreach (var c in go.components.ToArray()) yield return c;
            foreach (var child in go.transform.children.ToArray())
                foreach (var c in Descendants(child.gameObject)) yield return c;
        }

        // ---- messages ----

        private static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            return methods[(type, name)] = m;
        }

        internal static bool Has(Component c, string name) => Find(c.GetType(), name) != null;

        internal static void Send(Component c, string name, object arg = null) => Call(c, name, arg, false);

        /// <summary>Calls a message on a component; an exception is logged and the game goes on.</summary>
        internal static bool Call(Component c, string name, object arg, bool needArg)
        {
            var m = Find(c.GetType(), name);
            if (m == null) return false;
            Run(() => m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null));
            return true;
        }

        internal static object Invoke(Component c, string name, object arg)
        {
            var m = Find(c.GetType(), name);
            if (m == null) { Debug.Log("Method " + name + " not found on " + c.gameObject.name); return null; }
            object result = null;
            Run(() => result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null));
            return result;
        }

        private static void Run(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Sends a message to every script on the object (trigger, collision, visibility).</summary>
        internal static void SendToObject(GameObject go, string name, object arg)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Send(c, name, arg);
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine { owner = owner, routine = routine };
            Advance(co);
            if (!co.done) routines.Add(co);
            return co;
        }

        private static void Advance(Coroutine co)
        {
            bool more = false;
            Run(() => more = co.routine.MoveNext());
            if (!more) { co.done = true; return; }
            // Only WaitForSeconds waits for game time. Any other yielded value, including a nested
            // coroutine, WaitForEndOfFrame or WaitForFixedUpdate, resumes the routine on the next
            // frame after Update. In Unity, yielding a coroutine waits until that coroutine
            // finishes.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds - 1e-4f : Time.time + Time.step / 2;
        }

        private static void StopRoutines(Component c)
        {
            foreach (var co in routines) if (co.owner == (object)c) co.done = true;
            invokes.RemoveAll(i => c.destroyed && i.owner == (object)c);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float at) => invokes.Add((owner, method, at));

        private static void RunRoutinesAndInvokes()
        {
            foreach (var co in routines.ToArray())
                if (!co.done && Time.time >= co.resumeAt && !co.owner.destroyed) Advance(co);
            routines.RemoveAll(co => co.done || co.owner.destroyed);
            foreach (var inv in invokes.ToArray())
            {
                if (Time.time < inv.at - 1e-4f) continue;
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Invoke(inv.owner, inv.method, null);
            }
        }

        // ---- frame loop and scenes ----

        private static void Each(string message, bool needStarted)
        {
            foreach (var c in components.ToArray())
                if (!c.destroyed && c.awoken && c.started == needStarted && c is Behaviour && c.Running)
                {
                    if (!needStarted) c.started = true;
                    Send(c, message);
                }
        }

        /// <summary>Runs one frame of 0.02 s of game time.</summary>
        public static void Frame()
        {
            if (Quit) return;
            // Game time advances by a fixed step each frame, and FixedUpdate runs exactly once per
            // frame. Unity instead runs FixedUpdate zero or more times per frame, depending on the
            // real frame time.
            Time.time += Time.step;
            ApplyInput();
            Each("Start", false);
            Each("FixedUpdate", true);
            PhysicsStep.Step();
            Each("Update", true);
            RunRoutinesAndInvokes();
            Each("LateUpdate", true);
            UpdateVisibility(false);
            PrintChanged();
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            if (pendingScene != null) LoadNow(pendingScene);
            if (QuitRequested) { Quit = true; Print("quit"); }
        }

        internal static void RequestScene(string name)
        {
            // An unknown scene name is written as a plain log line and nothing loads; Unity
            // reports this as an error.
            if (builders.ContainsKey(name)) pendingScene = name;
            else Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }

        /// <summary>Unloads the current scene, builds the named one and wakes its objects.</summary>
        public static void LoadNow(string name)
        {
            pendingScene = null;
            UpdateVisibility(true);
            Unloading = true;
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            Unloading = false;
            objects.Clear(); components.Clear(); routines.Clear(); invokes.Clear(); toDestroy.Clear();
            PhysicsStep.Reset();
            SceneName = name;
            Print("scene " + name);
            building = true;
            // What the builder sets is the scene's first state, not a change: taken in unprinted.
            try { builders[name](); PrintChanged(); }
            finally { building = false; }
            foreach (var c in components.ToArray())
                if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
            PrintChanged();
        }

        /// <summary>OnBecameVisible/OnBecameInvisible on transitions; all invisible when the scene unloads.</summary>
        private static void UpdateVisibility(bool unloading)
        {
            var cameras = new List<Camera>();
            if (!unloading)
                foreach (var c in components)
                    if (c is Camera cam && !cam.destroyed && cam.Running) cameras.Add(cam);
            foreach (var c in components.ToArray())
            {
                if (!(c is Renderer r) || r.destroyed) continue;
                bool now = r.Running && cameras.Exists(cam => cam.Sees(r.transform.position));
                if (now == r.visible) continue;
                r.visible = now;
                SendToObject(r.gameObject, now ? "OnBecameVisible" : "OnBecameInvisible", null);
            }
        }
    }
}
