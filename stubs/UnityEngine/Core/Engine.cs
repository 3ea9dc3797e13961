// Stand-in for the Unity engine (not Unity's code): the object registry, the script life cycle,
// coroutines, Invoke timers, deferred destroys and the frame loop that EngineHost drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_TimedDestroy = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        internal static string PendingScene;
        internal static string ActiveScene = "";

        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float At;
            public float Rate;
            public bool Cancelled;
        }

        internal static void Register(GameObject go) { Objects.Add(go); Roots.Add(go); }

        // ---- components ----
        internal static bool CanAutoAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters
                && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(Transform);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go == null || go.m_Destroyed) return null;
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + (type == null ? "null" : type.FullName));
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.m_Transform is RectTransform)) MakeRect(go);
                return go.m_Transform;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && go.FindComponent(req) == null && !(req == typeof(RectTransform) && go.m_Transform is RectTransform))
                        AddComponent(go, req);

            Component c;
            Component.s_Constructing = go;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            catch (Exception e) { Debug.LogException(e); return null; }
            finally { Component.s_Constructing = null; }
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !go.m_IsAsset)
            {
                Behaviours.Add(mb);
                if (go.activeInHierarchy) AwakeAndEnable(mb);
            }
            return c;
        }

        // Gives an object a RectTransform in place of its Transform, as adding a UI component does in Unity.
        internal static void MakeRect(GameObject go)
        {
            Transform old = go.m_Transform;
            RectTransform rt;
            Component.s_Constructing = go;
            try { rt = new RectTransform(); }
            finally { Component.s_Constructing = null; }
            rt.m_GameObject = go;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null)
            {
                int i = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[i] = rt;
            }
            foreach (Transform child in old.m_Children) { child.m_Parent = rt; rt.m_Children.Add(child); }
            old.m_Children.Clear();
            old.m_Destroyed = true;
            go.m_Components[go.m_Components.IndexOf(old)] = rt;
            go.m_Transform = rt;
        }

        // ---- life cycle ----
        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_EnabledCalled && !mb.m_Destroyed && go.activeInHierarchy)
            {
                mb.m_EnabledCalled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        // The object has just become active in the hierarchy: Awake and OnEnable its scripts and its children's.
        internal static void Activate(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed) AwakeAndEnable(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed) Activate(child.m_GameObject);
            }
        }

        // The object has just become inactive in the hierarchy: OnDisable its scripts, stop their coroutines, reset its Animators.
        internal static void Deactivate(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is Animator) ((Animator)c).Disabled();
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                StopAllCoroutines(mb);
                if (mb.m_EnabledCalled)
                {
                    mb.m_EnabledCalled = false;
                    Messages.Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed) Deactivate(child.m_GameObject);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (go == null || go.m_IsAsset || mb.m_Destroyed || !go.activeInHierarchy) return;
            if (mb.m_Enabled)
            {
                if (!mb.m_Awoken) { mb.m_Awoken = true; Messages.Call(mb, "Awake"); }
                if (!mb.m_EnabledCalled && mb.m_Enabled) { mb.m_EnabledCalled = true; Messages.Call(mb, "OnEnable"); }
            }
            else if (mb.m_EnabledCalled)
            {
                mb.m_EnabledCalled = false;
                Messages.Call(mb, "OnDisable");
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj)
        {
            if (obj.m_DestroyQueued) return;
            obj.m_DestroyQueued = true;
            s_PendingDestroy.Add(obj);
        }

        internal static void ScheduleDestroy(Object obj, float at) { s_TimedDestroy.Add(new KeyValuePair<Object, float>(obj, at)); }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            GameObject go = obj as GameObject ?? (obj as Component)?.m_GameObject;
            if (go != null && go.m_IsAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (obj is GameObject) { DestroyGameObject(go); return; }
            Transform tr = obj as Transform;
            if (tr != null && tr.m_GameObject != null && tr.m_GameObject.m_Transform == tr)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the game object instead.");
                return;
            }
            Component c = obj as Component;
            if (c != null) { DestroyComponent(c); return; }
            obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
                if (mb.m_EnabledCalled) { mb.m_EnabledCalled = false; Messages.Call(mb, "OnDisable"); }
                if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
                Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
            if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (!go.m_IsAsset && go.activeInHierarchy) Deactivate(go);
            CallOnDestroy(go);
            Transform t = go.m_Transform;
            if (t.m_Parent != null)
            {
                Transform p = t.m_Parent;
                p.m_Children.Remove(t);
                Messages.SendToSelf(p.m_GameObject, "OnTransformChildrenChanged");
            }
            else Roots.Remove(go);
            MarkDestroyed(go);
        }

        static void CallOnDestroy(GameObject go)
        {
            if (go.m_IsAsset) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed && mb.m_Awoken) Messages.Call(mb, "OnDestroy");
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) CallOnDestroy(child.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            if (go.m_Destroyed) return;
            go.m_Destroyed = true;
            Objects.Remove(go);
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) { StopAllCoroutines(mb); CancelInvoke(mb, null); Behaviours.Remove(mb); }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) MarkDestroyed(child.m_GameObject);
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100 && s_PendingDestroy.Count > 0; guard++)
            {
                Object[] batch = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object o in batch) { o.m_DestroyQueued = false; DestroyNow(o); }
            }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            if (mb.m_Destroyed) return;
            if (Messages.Find(mb.GetType(), method, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            if (rate >= 0f && rate <= 0.00001f) { Debug.LogError("Invoke repeat rate has to be larger than 0.00001F"); return; }
            s_Invokes.Add(new InvokeEntry { Owner = mb, Method = method, At = Time.time + Math.Max(0f, time), Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (e.Owner == (object)mb && (method == null || e.Method == method)) e.Cancelled = true;
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Cancelled && e.Owner == (object)mb && (method == null || e.Method == method)) return true;
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled || e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
                if (Time.time < e.At) continue;
                if (e.Rate > 0f) { e.At += e.Rate; if (e.At < Time.time) e.At = Time.time + e.Rate; }
                else e.Cancelled = true;
                MethodInfo m = Messages.Find(e.Owner.GetType(), e.Method, 0);
                if (m != null) Messages.Invoke(e.Owner, m, null);
            }
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || go == null || go.m_IsAsset || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (go != null ? go.name : "") + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = mb, m_Root = routine, m_Method = method };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.m_Done && co.m_Stack.Count > 0)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.m_Done = true; break; }
                if (co.m_Done) break;
                if (!moved) { co.m_Stack.Pop(); continue; }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null && !(y is CustomYieldInstruction)) { co.m_Stack.Push(nested); continue; }
                SetWait(co, y);
                return;
            }
            co.m_Done = true;
        }

        static void SetWait(Coroutine co, object y)
        {
            co.m_WaitFrame = Time.frameCount;
            co.m_Condition = null;
            co.m_WaitKind = 0;
            if (y is WaitForSeconds) { co.m_WaitKind = 1; co.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds; }
            else if (y is WaitForEndOfFrame) co.m_WaitKind = 2;
            else if (y is WaitForFixedUpdate) co.m_WaitKind = 3;
            else if (y is Coroutine) { Coroutine other = (Coroutine)y; co.m_WaitKind = 4; co.m_Condition = () => other.m_Done; }
            else if (y is AsyncOperation) { AsyncOperation op = (AsyncOperation)y; co.m_WaitKind = 5; co.m_Condition = () => op.isDone; }
            else if (y is CustomYieldInstruction) { CustomYieldInstruction ci = (CustomYieldInstruction)y; co.m_WaitKind = 4; co.m_Condition = () => !ci.keepWaiting; }
        }

        static void ResumeCoroutines(int kind)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour mb = co.m_Owner;
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
                bool resume;
                switch (co.m_WaitKind)
                {
                    case 0: resume = kind == 0 && co.m_WaitFrame < Time.frameCount; break;
                    case 1: resume = kind == 0 && co.m_WaitFrame < Time.frameCount && Time.time >= co.m_WaitUntil; break;
                    case 2: resume = kind == 2; break;
                    case 3: resume = kind == 3 && co.m_WaitFrame < Time.frameCount; break;
                    default:
                        // 4 in the frame's update pass, 5 (an async operation) in the pass at the frame's start.
                        if (kind != (co.m_WaitKind == 5 ? 5 : 0) || co.m_WaitFrame >= Time.frameCount) { resume = false; break; }
                        try { resume = co.m_Condition(); }
                        catch (Exception e) { Debug.LogException(e); co.m_Done = true; resume = false; }
                        break;
                }
                if (resume) Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutine(MonoBehaviour mb, Coroutine routine)
        {
            if (routine != null && routine.m_Owner == (object)mb) routine.m_Done = true;
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == (object)mb && co.m_Root == routine) co.m_Done = true;
        }

        internal static void StopCoroutine(MonoBehaviour mb, string method)
        {
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == (object)mb && co.m_Method == method) co.m_Done = true;
        }

        internal static void StopAllCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == (object)mb) co.m_Done = true;
        }

        // ---- frame ----
        static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject != null && !mb.m_GameObject.m_IsAsset
                && mb.m_GameObject.activeInHierarchy;
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (mb.m_Started && Runs(mb)) Messages.Call(mb, message);
        }

        internal static void RunFrame()
        {
            Hosts.PaceFrame();
            Time.BeginFrame();

            for (int i = s_TimedDestroy.Count - 1; i >= 0; i--)
                if (Time.time >= s_TimedDestroy[i].Value) { QueueDestroy(s_TimedDestroy[i].Key); s_TimedDestroy.RemoveAt(i); }

            // Finished async loads (asset bundle requests, scene and resource loads) are taken in at the frame's start,
            // before any Update, as Unity's EarlyUpdate.UpdatePreloading does: a coroutine yielding one goes on there.
            ResumeCoroutines(5);

            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (mb.m_Started || !Runs(mb)) continue;
                mb.m_Started = true;
                IEnumerator r = Messages.Call(mb, "Start") as IEnumerator;
                if (r != null && Runs(mb)) StartCoroutine(mb, r, "Start");
            }

            // FixedUpdate runs exactly once per RunFrame here, whereas Unity runs it zero or more
            // times per frame according to Time.fixedDeltaTime, so a WaitForFixedUpdate here also
            // resumes once per frame.
            CallAll("FixedUpdate");
            ResumeCoroutines(3);
            CallAll("Update");
            Animation.Tick();
            Animator.Tick();
            // Coroutines waiting on null or WaitForSeconds resume here after the Animation and
            // Animator ticks, whereas Unity resumes them right after Update and before its
            // animation update.
            ResumeCoroutines(0);
            RunInvokes();
            CallAll("LateUpdate");
            ResumeCoroutines(2);
            ProcessDestroys();

            if (PendingScene != null)
            {
                string scene = PendingScene;
                PendingScene = null;
                LoadSceneNow(scene);
            }
        }

        internal static void LoadSceneNow(string scene)
        {
            foreach (GameObject root in Roots.ToArray())
                if (!root.m_DontDestroyOnLoad) DestroyNow(root);
            ProcessDestroys();
            Action build;
            if (!Scenes.TryGetValue(scene, out build))
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            ActiveScene = scene;
            Time.OnLevelLoaded();
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void SendToAll(string message, object arg)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (!Runs(mb)) continue;
                MethodInfo m = Messages.Find(mb.GetType(), message, 1);
                if (m != null) Messages.Invoke(mb, m, new[] { arg });
                else { m = Messages.Find(mb.GetType(), message, 0); if (m != null) Messages.Invoke(mb, m, null); }
            }
        }

        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            List<Object> r = new List<Object>();
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { r.Add(go); continue; }
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
            }
            return r;
        }

        internal static void Reset()
        {
            // Scripts may make objects while they are torn down (an OnDisable asking for a singleton's hidden
            // object): those are torn down too, in later passes.
            for (int pass = 0; pass < 10 && Roots.Count > 0; pass++)
                foreach (GameObject root in Roots.ToArray()) DestroyNow(root);
            Objects.Clear(); Roots.Clear(); Behaviours.Clear();
            s_Coroutines.Clear(); s_Invokes.Clear(); s_PendingDestroy.Clear(); s_TimedDestroy.Clear();
            Scenes.Clear();
            PendingScene = null;
            ActiveScene = "";
        }
    }
}
