// Stand-in for the Unity engine: the player loop (stand-in only entry points for a host or test), messages by name.
using System;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public string method; public float due; public float rate; }
        class PendingDestroy { public Object target; public float due; public bool delayed; }

        internal static int building;
        internal static int buildingAsset;
        static readonly List<GameObject> deferred = new List<GameObject>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly List<Coroutine> endOfFrame = new List<Coroutine>();
        static float fixedAccumulator;
        internal static Action endOfFrameWork;

        // Puts the stand-in back to a fresh start: no objects, time 0, no input, prefs re-read from the data folder.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToList()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            GameObject.all.Clear();
            deferred.Clear(); destroys.Clear(); endOfFrame.Clear();
            building = buildingAsset = 0;
            fixedAccumulator = 0f;
            endOfFrameWork = null;
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            Application.Reset();
            PlayerPrefs.Reset();
            Resources.Reset();
            SceneManager.Reset();
            Debug.Reset();
            AudioListener.Reset();
            RenderSettings.Reset();
            RenderTexture.ResetActive();
            Microphone.Reset();
        }

        // While building, objects get no Awake/OnEnable; they get them, in creation order, when the outermost block ends.
        public static IDisposable Building() { building++; return new EndBuilding(); }
        // An asset (a prefab) is built the same way, but its objects stay outside the scene.
        internal static IDisposable BuildingAsset() { buildingAsset++; building++; return new EndBuilding { asset = true }; }
        class EndBuilding : IDisposable
        {
            bool done;
            internal bool asset;
            public void Dispose()
            {
                if (done) return;
                done = true;
                if (asset) buildingAsset--;
                if (--building > 0) return;
                List<GameObject> list = deferred.ToList();
                deferred.Clear();
                foreach (GameObject go in list) Refresh(go);
            }
        }

        // Calls Awake, OnEnable and OnDisable so that each script's state follows its object's activeInHierarchy and enabled.
        internal static void Refresh(GameObject root)
        {
            if (root == null || root.destroyed || root.isAsset) return;
            if (building > 0) { if (!deferred.Contains(root)) deferred.Add(root); return; }
            bool active = root.activeInHierarchy;
            foreach (Component c in root.components.ToList())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (active)
                {
                    if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    if (mb.destroyed || !root.activeInHierarchy) return;
                    if (mb.enabled && !mb.enableCalled) { mb.enableCalled = true; Call(mb, "OnEnable"); }
                    else if (!mb.enabled && mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
                }
                else
                {
                    if (mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) mb.StopAllCoroutines();
                }
            }
            foreach (Transform child in root.transform.children.ToList()) Refresh(child.gameObject);
        }

        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
            return methodCache[(type, name)] = list.ToArray();
        }

        // Calls a message with no argument; an IEnumerator Start/other message is started as a coroutine.
        internal static bool Call(object target, string name) { return CallWith(target, name, null); }
        internal static bool CallWith(object target, string name, object value)
        {
            object result = Invoke(target, name, value, out bool found);
            if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine, null);
            return found;
        }
        internal static object Invoke(object target, string name, object value, out bool found)
        {
            found = false;
            foreach (MethodInfo m in Methods(target.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args;
                if (ps.Length == 0) args = new object[0];
                else if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) args = new[] { value };
                else if (value != null && value is IConvertible && ps[0].ParameterType.IsPrimitive) args = new[] { Convert.ChangeType(value, ps[0].ParameterType) };
                else continue;
                found = true;
                try { return m.Invoke(target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            var co = new Coroutine(owner, routine, methodName);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return co;
            }
            owner.coroutines.Add(co);
            co.Step();
            return co;
        }

        internal static void ScheduleDestroy(Object target, float due, bool delayed)
        {
            destroys.Add(new PendingDestroy { target = target, due = due, delayed = delayed });
        }
        internal static void WaitEndOfFrame(Coroutine c) { endOfFrame.Add(c); }

        static IEnumerable<MonoBehaviour> Live() { return LiveAll().Where(mb => mb.enabled); }
        static IEnumerable<MonoBehaviour> LiveAll()
        {
            foreach (GameObject go in GameObject.all.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToList())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) yield return mb;
            }
        }

        // Advances one frame of deltaTime seconds (scaled by Time.timeScale).
        public static void Frame(float deltaTime = 1f / 30f)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Live().ToList())
                if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Live().ToList()) if (mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
                Physics2D.StepTriggers();
                foreach (MonoBehaviour mb in LiveAll().ToList()) foreach (Coroutine c in mb.coroutines.ToList()) c.Resume(Coroutine.Phase.Fixed);
            }
            foreach (MonoBehaviour mb in Live().ToList()) if (mb.isActiveAndEnabled) Call(mb, "Update");
            RunInvokes();
            foreach (MonoBehaviour mb in LiveAll().ToList()) foreach (Coroutine c in mb.coroutines.ToList()) c.Resume(Coroutine.Phase.Update);
            foreach (MonoBehaviour mb in Live().ToList()) if (mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            // End-of-frame coroutines resume here before the pending destroys run. Unity carries
            // out Destroy before rendering and resumes WaitForEndOfFrame only after rendering, so
            // in this stub a coroutine waiting for the end of the frame still sees objects
            // destroyed during that frame as alive.
            foreach (Coroutine c in endOfFrame.ToList()) { endOfFrame.Remove(c); c.Resume(Coroutine.Phase.EndOfFrame); }
            foreach (PendingDestroy d in destroys.ToList())
                if (!d.delayed || Time.time >= d.due) { destroys.Remove(d); if (d.target) d.target.DestroyNow(); }
            Input.EndFrame();
            Action work = endOfFrameWork;
            endOfFrameWork = null;
            work?.Invoke();
        }

        static void RunInvokes()
        {
            foreach (GameObject go in GameObject.all.ToList())
                foreach (Component c in go.components.ToList())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    foreach (Invocation inv in mb.invokes.ToList())
                    {
                        if (Time.time < inv.due || !mb.invokes.Contains(inv)) continue;
                        if (inv.rate > 0f) inv.due += inv.rate; else mb.invokes.Remove(inv);
                        Call(mb, inv.method);
                    }
                }
        }

        // Runs frames for the given seconds of unscaled time.
        public static void Run(float seconds, float step = 1f / 30f)
        {
            for (float t = 0f; t < seconds - 1e-6f; t += step) Frame(step);
        }

        // Runs frames until the condition holds or the seconds run out; says whether it held.
        public static bool RunUntil(Func<bool> condition, float seconds = 30f, float step = 1f / 30f)
        {
            for (float t = 0f; t < seconds; t += step) { if (condition()) return true; Frame(step); }
            return condition();
        }

        // The player leaves the game: OnApplicationPause(true)/OnApplicationQuit are sent and the prefs are written.
        public static void Pause(bool paused) { foreach (MonoBehaviour mb in Live().ToList()) CallWith(mb, "OnApplicationPause", paused); }
        internal static void Quit() { foreach (MonoBehaviour mb in Live().ToList()) Call(mb, "OnApplicationQuit"); PlayerPrefs.Save(); }
    }
}
