// Stand-in for the Unity engine (not Unity): Player, the stand-in's own host controls (not Unity API), and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

namespace UnityEngine
{

    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<string> labels = new List<string>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();
        internal static bool tapped, pendingTap;
        static string pendingTapName;
        internal static int frame;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        public static IReadOnlyList<string> Labels => labels;
        public static bool HasQuit { get; internal set; }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Object.Destroy(go);
            objects.Clear();
            behaviours.Clear();
            startQueue.Clear();
            coroutines.Clear();
            SceneManager.Reset();
            PlayerPrefs.Reset();
            keys.Clear();
            pendingKeys.Clear();
            tapped = pendingTap = false;
            pendingTapName = null;
            labels.Clear();
            Time.clock = 0;
            Time.deltaTime = 0;
            frame = 0;
            HasQuit = false;
            NotificationManager.Reset();
            RewardBasedVideoAd.Reset();
        }

        public static void PressKey(KeyCode key) => pendingKeys.Add(key);
        public static void Tap(string objectName = null)
        {
            pendingTap = true;
            pendingTapName = objectName;
        }

        public static void UsePrefsFile(string path) => PlayerPrefs.UseFile(path);

        public static void SetScreen(int width, int height, float dpi)
        {
            Screen.width = width;
            Screen.height = height;
            Screen.dpi = dpi;
        }

        public static void SendApplicationPause(bool paused)
        {
            foreach (var mb in behaviours.ToArray())
                if (Active(mb)) Call(mb, "OnApplicationPause", paused);
        }

        /// <summary>
        /// Runs one frame in the order Start, the queued tap, Update, coroutines, OnGUI; OnGUI runs
        /// once, where Unity may call it several times a frame, and a script exception leaves this
        /// method and skips the rest of the frame, where Unity logs it and carries on.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds;
            Time.clock += seconds;
            keys.Clear();
            keys.UnionWith(pendingKeys);
            pendingKeys.Clear();
            tapped = pendingTap;
            var tapName = pendingTapName;
            pendingTap = false;
            pendingTapName = null;
            try
            {
                foreach (var mb in startQueue.ToArray())
                {
                    if (!Live(mb)) startQueue.Remove(mb);
                    else if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy)
                    {
                        startQueue.Remove(mb);
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }
                if (tapName != null)
                {
                    var target = GameObject.Find(tapName);
                    if (target != null) target.SendMessage("OnMouseDown");
                }
                foreach (var mb in behaviours.ToArray())
                    if (Running(mb)) Call(mb, "Update");
                RewardBasedVideoAd.Instance.Advance(seconds);
                foreach (var co in coroutines.ToArray())
                {
                    if (co.done) continue;
                    if (!Active(co.owner)) Drop(co);
                    else if (co.Ready()) Step(co);
                }
                labels.Clear();
                foreach (var mb in behaviours.ToArray())
                    if (Running(mb)) Call(mb, "OnGUI");
            }
            finally
            {
                keys.Clear();
                tapped = false;
            }
        }

        static bool Live(MonoBehaviour mb) => mb != null && mb.gameObject != null && !mb.gameObject.destroyed;
        static bool Active(MonoBehaviour mb) => Live(mb) && mb.gameObject.activeInHierarchy;
        static bool Running(MonoBehaviour mb) => Active(mb) && mb.started && mb.enabled;

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!was && now) AwakeTree(go);
            else if (was && !now)
                foreach (var co in coroutines.ToArray())
                    if (co.owner != null && Under(co.owner.transform, go.transform)) Drop(co);
        }

        static void AwakeTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed && go.activeInHierarchy) Awake(mb);
            foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        static bool Under(Transform t, Transform root)
        {
            for (; t != null; t = t.parent)
                if (t == root) return true;
            return false;
        }

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return methods[key] = m;
        }

        internal static void Invoke(MonoBehaviour mb, MethodInfo m, params object[] args)
        {
            m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = FindMethod(mb.GetType(), name, args.Length);
            if (m != null) Invoke(mb, m, args);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Drop(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch { Drop(co); throw; }
            if (!more)
            {
                Drop(co);
                return;
            }
            co.resumeFrame = frame + 1;
            co.until = 0;
            // Only the two wait types set a deadline; any other yielded value, a nested coroutine
            // included, sets none, where Unity waits for a yielded coroutine to end.
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.until = Time.clock + w.seconds; break;
                // Counts the same game clock as WaitForSeconds, where Unity's realtime wait is
                // independent of the time scale.
                case WaitForSecondsRealtime w: co.until = Time.clock + w.seconds; break;
            }
        }
    }
}
