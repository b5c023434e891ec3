// Stand-in for the Unity engine: the scene's objects and the player loop on simulated time
// (Awake, Start, Update, coroutines, Invoke, clicks and taps). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(double at, MonoBehaviour owner, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly List<(double at, MonoBehaviour owner, IEnumerator routine)> routines = new List<(double, MonoBehaviour, IEnumerator)>();
        static bool loaded;
        internal static double now;
        public static bool HasQuit { get; internal set; }

        /// <summary>Loads the built scene: Awake for every object active in hierarchy, in creation order.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy) Awaken(go);
            }
        }

        /// <summary>One frame: Start for the new behaviours, Update for the active ones, then the due Invokes and coroutines.</summary>
        public static void Frame()
        {
            now += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (var due in invokes.Where(i => i.at <= now).ToArray())
            {
                invokes.Remove(due);
                Call(due.owner, due.method);
            }
            foreach (var due in routines.Where(r => r.at <= now).ToArray())
            {
                routines.Remove(due);
                Step(due.owner, due.routine);
            }
            Input.mouseDown = false;
        }

        /// <summary>A click reaches the listeners only when the button is interactable and active in hierarchy.</summary>
        public static void Click(Button button)
        {
            if (button.interactable && button.gameObject.activeInHierarchy) button.onClick.Invoke();
        }

        /// <summary>Taps the screen: the next frame sees the mouse button go down there.</summary>
        public static void Tap(Vector3 point)
        {
            Input.mousePosition = point;
            Input.mouseDown = true;
        }

        internal static void Awaken(GameObject go)
        {
            if (!loaded) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        internal static void Deactivated()
        {
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((now + time, owner, method));
        }

        /// <summary>Runs the routine up to its next yield; a WaitForSeconds resumes it that much later, anything else next frame.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (Guard(() => routine.MoveNext()) && owner.gameObject.activeInHierarchy)
            {
                routines.Add((now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), owner, routine));
            }
        }

        /// <summary>Calls a method of any access by name; an exception is logged and play goes on.</summary>
        internal static bool Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return false;
            Guard(() => m.Invoke(target, args));
            return true;
        }

        internal static bool Guard(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Debug.Log("Exception: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
                return false;
            }
        }

        internal static void Guard(Action action) => Guard(() => { action(); return true; });
    }
}
