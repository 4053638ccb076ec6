// Stand-in for the Unity player loop: wakes and starts components, sends Update and the other
// messages by name, runs invokes, coroutines, 2D triggers and delayed destroys, frame by frame.
// The host (player/) builds the scene through Load and drives Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float next, rate; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> order = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Routine> endOfFrame = new List<Routine>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static int holdAwake, frameCount;
        internal static float now, last;
        public static bool quit;

        public static IEnumerable<GameObject> Roots { get { return objects.Where(g => g.inScene && g.transform.parent == null); } }

        static bool Live(Component c) { return !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy; }

        // Builds a scene as a loaded one is: fields are set before any Awake.
        public static void Load(Action build)
        {
            holdAwake++;
            build();
            holdAwake--;
            WakeAll();
        }

        internal static void WakeAll()
        {
            if (holdAwake > 0) return;
            foreach (var c in order.ToList())
                if (c is MonoBehaviour && !c.awakened && Live(c)) { c.awakened = true; Send(c, "Awake"); }
        }

        /// <summary>
        /// No FixedUpdate or LateUpdate is ever sent here, unlike Unity, which sends them every
        /// frame.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            last = now;
            now = (float)clock.Elapsed.TotalSeconds;
            List<Component> pending;
            while ((pending = order.Where(c => c is MonoBehaviour m && m.awakened && !m.started && m.enabled && Live(m)).ToList()).Count > 0)
                foreach (var c in pending) { c.started = true; Send(c, "Start"); }
            Physics();
            foreach (var c in order.ToList())
                if (c is MonoBehaviour m && m.started && m.enabled && Live(m)) Send(m, "Update");
            foreach (var i in invokes.ToList())
                while (invokes.Contains(i) && i.next <= now)
                {
                    if (i.owner.destroyed) { invokes.Remove(i); break; }
                    if (i.rate > 0) i.next += i.rate; else invokes.Remove(i);
                    Send(i.owner, i.method);
                }
            foreach (var r in routines.ToList())
                if (r.frame < frameCount && r.until <= now) Resume(r);
            var ending = endOfFrame;
            endOfFrame = new List<Routine>();
            foreach (var r in ending) Resume(r);
            foreach (var d in doomed.ToList())
                if (d.at <= now) { doomed.Remove(d); Kill(d.target); }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, next = now + time, rate = rate });
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) return;
            try { if (!r.body.MoveNext()) return; }
            catch (Exception e) { Console.Error.WriteLine(e); return; }
            r.frame = frameCount;
            r.until = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
            if (r.body.Current is WaitForEndOfFrame) endOfFrame.Add(r); else routines.Add(r);
        }

        // Each trigger box that starts to overlap another live collider is told once.
        static void Physics()
        {
            var colliders = order.OfType<Collider2D>().Where(c => c.enabled && Live(c)).ToList();
            contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2) || !p.Item1.Overlaps(p.Item2));
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders)
                    if (other != trigger && Live(trigger) && trigger.Overlaps(other) && contacts.Add((trigger, other)))
                        foreach (var script in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                            Send(script, "OnTriggerEnter2D", other);
        }

        // One turned off leaves its contacts, so that it enters again when turned on.
        internal static void LeaveContacts()
        {
            contacts.RemoveWhere(p => !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy);
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target != null) doomed.Add((target, now + delay));
        }

        static void Kill(Object target)
        {
            if (target == null) return;
            if (target is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
                g.transform.parent = null;
                objects.Remove(g);
                foreach (var c in g.components) { c.destroyed = true; order.Remove(c); }
            }
            else if (target is Component c) { c.gameObject.components.Remove(c); order.Remove(c); }
            target.destroyed = true;
        }

        public static MethodInfo Method(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
            return methods[key] = found;
        }

        // Calls a script's method by name, as Unity sends its messages; an exception is printed and the loop goes on.
        public static object Send(Component c, string name, params object[] args)
        {
            var method = Method(c.GetType(), name, args.Length);
            if (method == null) return null;
            try { return method.Invoke(method.IsStatic ? null : c, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return null; }
        }

        /// <summary>
        /// OnMouseDown and OnMouseUp go straight to the object's scripts with no collider or
        /// pointer position needed, unlike Unity, which sends them only for a collider under the
        /// pointer. OnMouseUpAsButton is not sent here.
        /// </summary>
        public static void Tap(GameObject g)
        {
            foreach (var script in g.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnMouseDown");
            foreach (var script in g.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnMouseUp");
        }

        public static void Quit()
        {
            foreach (var c in order.OfType<MonoBehaviour>().Where(Live).ToList()) Send(c, "OnApplicationQuit");
            PlayerPrefs.Save();
            quit = true;
        }
    }
}
