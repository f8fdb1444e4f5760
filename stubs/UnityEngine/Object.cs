// Stand-in for the Unity engine's object model and frame loop, written from the calls the game's
// scripts make; it is not Unity. There is no hierarchy: each object stands alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object exists) => exists is not null && !exists.destroyed;

        /// <summary>
        /// With no delay the object is removed at once, mid-frame, unlike Unity, which finishes the
        /// destruction at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) Engine.timers.Add(new Engine.Timer(obj, t, () => Destroy(obj)));
            else if (obj is GameObject go)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is called, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs when a component is added, unlike Unity, which calls them
            // on AddComponent.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponent<T>();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// Any tag string is accepted here, and a tag with no object gives an empty array; Unity
        /// throws for a tag that is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var coroutine = StartCoroutine((IEnumerator)Engine.Call(this, methodName, value == null ? null : new[] { value }));
            coroutine.methodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(string methodName) =>
            Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time) =>
            Engine.timers.Add(new Engine.Timer(this, time, () => Engine.Call(this, methodName)));

        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A running coroutine: null waits one frame, WaitForSeconds its time in scaled seconds.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal string methodName;
        readonly IEnumerator routine;
        float secondsLeft;
        int yieldedInFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            Engine.coroutines.Remove(this);
            if (!routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            secondsLeft = wait?.seconds ?? 0f;
            yieldedInFrame = wait == null ? Engine.frame : -1;
            Engine.coroutines.Add(this);
        }

        internal void Tick()
        {
            // Only a destroyed owner ends the coroutine here, so it keeps running on an inactive
            // object; Unity also stops a behaviour's coroutines when its GameObject is
            // deactivated.
            if (!owner) Engine.coroutines.Remove(this);
            else if (yieldedInFrame < 0 ? (secondsLeft -= Time.deltaTime) <= Engine.Epsilon : yieldedInFrame < Engine.frame) Step();
        }
    }

    /// <summary>Host: the engine's own part, which the example drives.</summary>
    public static class Engine
    {
        internal const float Epsilon = 1e-4f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static int frame;

        /// <summary>Builds the objects of the scene at a build index and gives the scene's name.</summary>
        public static Func<int, string> SceneBuilder;

        /// <summary>Ends every object of the scene, with its coroutines and Invokes, and builds the scene at index.</summary>
        public static void Load(int index)
        {
            SceneManagement.SceneManager.pending = -1;
            foreach (var o in objects.ToList()) Object.Destroy(o);
            var name = SceneBuilder(index);
            SceneManagement.SceneManager.active = new SceneManagement.Scene { name = name, buildIndex = index };
        }

        /// <summary>Runs one frame of the given seconds: Start, Update, coroutines, Invokes, then a pending scene load.</summary>
        public static void Run(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && Ready(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && Ready(b))) Call(b, "Update");
            foreach (var c in coroutines.ToList()) c.Tick();
            foreach (var t in timers.ToList()) t.Tick();
            if (SceneManagement.SceneManager.pending >= 0) Load(SceneManagement.SceneManager.pending);
        }

        static bool Ready(MonoBehaviour b) => b && b.enabled && b.gameObject.activeSelf;

        internal static object Call(object target, string methodName, object[] args = null) =>
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, args);

        internal sealed class Timer
        {
            readonly Object owner;
            readonly Action action;
            float secondsLeft;

            internal Timer(Object owner, float seconds, Action action)
            {
                this.owner = owner;
                secondsLeft = seconds;
                this.action = action;
            }

            internal void Tick()
            {
                if (owner && (secondsLeft -= Time.deltaTime) > Epsilon) return;
                timers.Remove(this);
                if (owner) action();
            }
        }
    }
}
