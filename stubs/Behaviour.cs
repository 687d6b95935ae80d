// Stand-in for the game engine's script life cycle (not the real engine): MonoBehaviour messages found
// by name through reflection, coroutines, and the world state that Engine.RunFrame drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    World.Call(mb, value ? "OnEnable" : "OnDisable", null);
            }
        }

        internal bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NotCloned] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = World.FindMethod(GetType(), methodName, null);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return World.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in World.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }


    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Coroutine waitingFor;
        internal float resumeTime;
        internal int lastStepFrame = -1;
        internal bool done;
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static int frame;

        private static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        private static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            // Only methods with at most one parameter are collected, so a message that Unity sends
            // with two arguments, such as OnRenderImage, never reaches a script here.
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
            return methodCache[(type, name)] = list.ToArray();
        }

        // The most derived method of that name taking one argument the value fits, else none (preferred for a null value).
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            MethodInfo[] all = Methods(type, name);
            MethodInfo none = all.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (value == null && none != null) return none;
            return all.FirstOrDefault(m => m.GetParameters().Length == 1 && Fits(m.GetParameters()[0].ParameterType, value)) ?? none;
        }

        private static bool Fits(Type type, object value)
        {
            return value == null ? !type.IsValueType || Nullable.GetUnderlyingType(type) != null : type.IsInstanceOfType(value);
        }

        // Calls a message on a behaviour; an exception is printed like the engine's log and swallowed.
        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value);
            if (m == null) return false;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                object result = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
                // Any message whose method returns an IEnumerator is started as a coroutine here,
                // Awake and Update included, while Unity does not run Awake or Update as
                // coroutines.
                if (result is IEnumerator routine && !mb.destroyed) StartCoroutine(mb, routine, null);
            }
            catch (Exception e) { LogException(e); }
            return true;
        }

        internal static void LogException(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
        }

        internal static void ActivateTree(GameObject go)
        {
            if (go.activeInHierarchy) PropagateActive(go, true);
        }

        // Sends Awake/OnEnable or OnDisable down a subtree whose activeInHierarchy just changed.
        internal static void PropagateActive(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (active) Activate(mb);
                else if (mb.awoken && mb.enabled)
                {
                    Call(mb, "OnDisable", null);
                    StopCoroutines(mb);
                }
                else StopCoroutines(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) PropagateActive(child.gameObject, active);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
                if (mb.awoken) Call(mb, "OnDestroy", null);
                StopCoroutines(mb);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.owner.components.Remove(c);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyGameObject(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (!(c is Transform)) DestroyComponent(c);
            go.transform.SetParentRaw(null);
            go.transform.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            var co = new Coroutine { owner = owner, methodName = methodName };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines) if (c.owner == mb) c.done = true;
        }

        // Runs a coroutine to its next yield: WaitForSeconds waits scaled time, a nested coroutine or
        // IEnumerator waits until it ends, anything else waits one frame.
        private static void Step(Coroutine co)
        {
            co.lastStepFrame = frame;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.done = true; break; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                else if (y is Coroutine nested) co.waitingFor = nested;
                else if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
                // A yield of null, an AsyncOperation, WaitForEndOfFrame or any other value resumes
                // on the next frame here, while Unity waits for an AsyncOperation to finish and
                // resumes after WaitForEndOfFrame later in the same frame.
                break;
            }
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.lastStepFrame == frame) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Time.time < co.resumeTime) continue;
                if (co.waitingFor != null && !co.waitingFor.done) continue;
                co.waitingFor = null;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Runs Start for behaviours that are enabled and active and have not started yet.
        internal static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
        }

        internal static void Broadcast(string message)
        {
            RunStarts();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message, null);
        }

        internal static void RunDestroys()
        {
            while (pendingDestroys.Count > 0)
            {
                Object obj = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                Object.DestroyImmediate(obj);
            }
        }
    }
}
