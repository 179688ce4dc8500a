// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the game's
// scripts, example/ and tests/ call. Host is not Unity's: it is the engine's side, which example/
// and tests/ drive to run frames and release keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // A live script of that type on an active object, or null.
        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }

        // The object is gone: inactive and no longer found.
        public static void Destroy(Object obj)
        {
            var g = (GameObject)obj;
            g.SetActive(false);
            Host.objects.Remove(g);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        // Calls that method, private too, on each script of the object.
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray())
                Host.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs to the first yield at once; the host resumes it when its wait has passed.
        public void StartCoroutine(IEnumerator routine) => Host.Resume(routine);

        // By name, so that StopCoroutine with that name can drop it.
        public void StartCoroutine(string methodName) => Host.Resume((IEnumerator)Host.Call(this, methodName), this, methodName);
        public void StopCoroutine(string methodName) => Host.waiting.RemoveAll(w => w.owner == this && w.name == methodName);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        // Along the object's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Degrees around z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            var s = MathF.Sin(degrees * MathF.PI / 360f);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(degrees * MathF.PI / 360f));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animation : Component
    {
        public string playing;  // stand-in: the clip that Play started
        public void Play(string animation) => playing = animation;
    }

    public class Animator : Component
    {
        public string playing;  // stand-in: the state that Play started
        public void Play(string stateName) => playing = stateName;
    }

    public enum RigidbodyConstraints { None, FreezeAll }

    public class Rigidbody : Component
    {
        public float drag;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        // No ground or walls here: the move is made in full.
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public enum KeyCode { None, Escape }

    public class Input
    {
        public static bool GetKeyUp(KeyCode key) => key == Host.released;
    }

    public class Application
    {
        public static void Quit() => Host.quit = true;
    }

    // Not Unity's: the engine's side of the stand-in. Its objects and clock are static.
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(IEnumerator routine, float due, object owner, string name)> waiting = new List<(IEnumerator, float, object, string)>();
        static KeyCode pending;
        internal static KeyCode released;
        public static bool quit { get; internal set; }

        // An empty scene at time 0.
        public static void Reset()
        {
            objects.Clear();
            waiting.Clear();
            Time.time = 0;
            quit = false;
            pending = released = KeyCode.None;
        }

        // The key counts as released in the next frame.
        public static void ReleaseKey(KeyCode key) => pending = key;

        // One frame of dt seconds: Start on scripts new to an active object, Update, then the
        // coroutines whose wait has passed. Once the app quits, frames stop.
        public static void Frame(float dt)
        {
            if (quit) return;
            Time.deltaTime = dt;
            Time.time += dt;
            released = pending;
            pending = KeyCode.None;
            var scripts = objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            foreach (var s in scripts.Where(s => s.gameObject.activeSelf))
                Call(s, "Update");
            released = KeyCode.None;
            var due = waiting.FindAll(w => Time.time >= w.due);
            waiting.RemoveAll(w => Time.time >= w.due);
            foreach (var w in due)
                Resume(w.routine, w.owner, w.name);
        }

        internal static void Resume(IEnumerator routine, object owner = null, string name = null)
        {
            if (routine.MoveNext())
                waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), owner, name));
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }
}
