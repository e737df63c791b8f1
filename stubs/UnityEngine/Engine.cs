// Stand-in for the Unity engine (UnityEngine): the player loop that runs the scripts' messages, coroutines and timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs what Unity's player loop runs: the scripts' lifecycle messages, one fixed step a frame,
    /// the physics callbacks, coroutines, Invoke timers and deferred destruction.
    /// </summary>
    public static class Engine
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static List<GameObject> building;
        static float fixedTime;

        /// <summary>For the start: the game time of a rendered frame. A frame runs the fixed steps that game time has reached: none, one or several.</summary>
        public static float frameTime { get; set; } = Time.fixedDeltaTime;

        /// <summary>Where print goes; errors go to Console.Error as well as to Errors.</summary>
        public static TextWriter Log { get; set; } = Console.Out;

        /// <summary>Every error logged since the last Reset: exceptions in scripts, failed messages.</summary>
        public static List<string> Errors { get; } = new List<string>();

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(o => !o.destroyed).ToArray(); }
        }

        /// <summary>Forgets every object, timer and stored value, for a fresh run.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            toDestroy.Clear();
            Errors.Clear();
            building = null;
            Time.time = Time.unscaledTime = Time.deltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            fixedTime = 0;
            frameTime = Time.fixedDeltaTime;
            Input.Clear();
            Physics.Clear();
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.Clear();
        }

        public static void LogError(string message)
        {
            Errors.Add(message);
            Console.Error.WriteLine(message);
        }

        /// <summary>Creates a scene's objects with build; their Awake and OnEnable run after it returns.</summary>
        public static void Build(Action build)
        {
            building = new List<GameObject>();
            try
            {
                build();
            }
            finally
            {
                var created = building;
                building = null;
                foreach (var go in created)
                {
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (go.activeInHierarchy) Activate(mb);
                    }
                }
            }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            building?.Add(go);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (building != null || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (nowActive) Activate(mb);
                    else Deactivate(mb);
                }
            }
            foreach (var child in go.transform.Children)
            {
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (mb.live) Call(mb, "OnDisable");
            mb.live = false;
            StopCoroutine(mb, null);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy || !mb.awoken) return;
            if (mb.enabled) Activate(mb);
            else if (mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable");
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        /// <summary>
        /// Unlike Unity, destroying a script or object here calls neither OnDisable nor OnDestroy
        /// on the scripts it removes.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.Children) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) StopCoroutine(mb, null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Destroys every object that is not kept through scene loads.</summary>
        internal static void UnloadScene()
        {
            foreach (var go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent is null && !go.keepOnLoad) DestroyNow(go);
            }
        }

        /// <summary>Runs one frame of frameTime, and the fixed steps of 0.02 s of game time that it reaches.</summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.unscaledTime += frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            Input.SendMouseDown();
            float frameDelta = Time.deltaTime;
            // Unity caps the fixed steps of one frame with Time.maximumDeltaTime; there is no such
            // cap here, so a long frame runs every fixed step that game time has reached.
            while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-4f)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEachLive("FixedUpdate");
                Physics.Step();
            }
            Time.deltaTime = frameDelta;
            RunStarts();
            // No LateUpdate message is ever sent after Update, although Unity's player loop sends
            // one.
            ForEachLive("Update");
            RunCoroutines();
            RunInvokes();
            foreach (var obj in toDestroy.ToArray()) DestroyNow(obj);
            toDestroy.Clear();
            Input.EndFrame();
            SceneManagement.SceneManager.EndFrame();
        }

        /// <summary>Runs frames for that many seconds of game time (unscaled while paused).</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameTime);
            for (int i = 0; i < frames; i++) Step();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (var go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.live && mb.enabled && !mb.destroyed && go.activeInHierarchy) yield return mb;
                }
            }
        }

        static void RunStarts()
        {
            foreach (var mb in Live().Where(m => !m.started).ToArray())
            {
                if (mb.started || !mb.live || !mb.enabled) continue;
                mb.started = true;
                Call(mb, "Start");
            }
        }

        static void ForEachLive(string message)
        {
            foreach (var mb in Live().ToArray())
            {
                if (mb.live && mb.enabled && mb.started && !mb.destroyed) Call(mb, message);
            }
        }

        /// <summary>Calls a message with no argument on one script, if the script has it.</summary>
        internal static void Call(MonoBehaviour mb, string message)
        {
            var method = FindMethod(mb.GetType(), message, 0);
            if (method != null) Invoke(mb, method, Array.Empty<object>());
        }

        /// <summary>Sends a physics or input message to every script on the object.</summary>
        internal static void Broadcast(GameObject go, string message, object arg, bool enabledOnly)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed || (enabledOnly && !(mb.enabled && mb.live))) continue;
                // With an argument, only one-parameter methods match, so a parameterless handler
                // such as OnCollisionEnter() is skipped here, where Unity would still call it.
                var method = FindMethod(mb.GetType(), message, arg == null ? 0 : 1);
                if (method != null) Invoke(mb, method, arg == null ? Array.Empty<object>() : new[] { arg });
            }
        }

        static void Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
        {
            try
            {
                var result = method.Invoke(mb, args);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + method.Name + "\n" + e.InnerException.StackTrace);
            }
        }

        static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            }
            methods[(type, name, parameters)] = found;
            return found;
        }

        /// <summary>Finds the method that a call by name with this argument reaches, as SendMessage does.</summary>
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            var one = FindMethod(type, name, 1);
            if (one != null && value != null && one.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return one;
            return FindMethod(type, name, 0) ?? one;
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            bool received = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                var method = FindMethod(mb.GetType(), name, value);
                if (method == null) continue;
                received = true;
                var parameters = method.GetParameters();
                if (parameters.Length == 1 && !(hasValue && parameters[0].ParameterType.IsInstanceOfType(value)))
                {
                    LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": it takes a " + parameters[0].ParameterType.Name + ", not " + (value?.GetType().Name ?? "nothing"));
                    continue;
                }
                Invoke(mb, method, parameters.Length == 1 ? new[] { value } : Array.Empty<object>());
            }
            if (!received) LogError("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)mb && (routine == null || c.routine == routine)).ToArray())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + e.StackTrace);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.waitingFor = co.routine.Current;
            co.waitStart = co.waitingFor is WaitForSecondsRealtime ? Time.unscaledTime : Time.time;
            co.waitFrame = Time.frameCount;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case WaitForSeconds w: return Time.time - co.waitStart >= w.seconds - 1e-4f;
                case WaitForSecondsRealtime w: return Time.unscaledTime - co.waitStart >= w.seconds - 1e-4f;
                case WaitUntil w: return w.predicate();
                // A yielded Coroutine also lands here, so the caller resumes on the next frame and
                // does not wait for it to finish as Unity does.
                default: return Time.frameCount > co.waitFrame;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    StopCoroutine(co.owner, null);
                    continue;
                }
                bool ready;
                try
                {
                    ready = Ready(co);
                }
                catch (Exception e)
                {
                    LogError(e.GetType().Name + ": " + e.Message + " in WaitUntil of " + co.owner.GetType().Name);
                    ready = false;
                }
                if (ready) Advance(co);
            }
        }

        internal static void Invoke(MonoBehaviour mb, string name, float delay)
        {
            invokes.Add((mb, name, Time.time + delay));
        }

        static void RunInvokes()
        {
            foreach (var due in invokes.Where(i => Time.time >= i.time - 1e-4f).ToArray())
            {
                invokes.Remove(due);
                if (due.owner.destroyed) continue;
                bool received = false;
                // Unity invokes only the script that called Invoke; here every script on its
                // object that has the method is called.
                foreach (var mb in due.owner.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    var method = FindMethod(mb.GetType(), due.method, 0);
                    if (method == null) continue;
                    received = true;
                    Invoke(mb, method, Array.Empty<object>());
                }
                if (!received) LogError("Trying to Invoke method: " + due.owner.GetType().Name + "." + due.method + " couldn't be called.");
            }
        }
    }
}
