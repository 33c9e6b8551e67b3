// Stand-in for the Unity engine and its UI Text: only the members that src/ and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        public static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        public void Invoke(string method, float seconds) => invokes.Add((Time.time + seconds, this, method));
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collider : Component { }
    public class Animator : Component { }

    public class GameObject
    {
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public Transform transform = new Transform();
        public string name, tag;
        public bool activeSelf = true;

        public GameObject(string name, string tag = "Untagged") { this.name = name; this.tag = tag; scene.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Scans every scene object whose parent is this transform and does not skip inactive ones,
        /// unlike Unity's default GetComponentInChildren, which ignores inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component => GetComponent<T>()
            ?? scene.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        public bool CompareTag(string tag) => this.tag == tag;
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public void Translate(Vector3 v) => position = position + rotation * v;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 operator *(Vector3 v, float f) => (N.Vector3)v * f;
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        public N.Quaternion q;
        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);

        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            N.Vector3 a = from, b = to, axis = N.Vector3.Cross(a, b);
            float length = a.Length() * b.Length();
            // Parallel or opposite: any axis at right angles, turned by 0 or a half turn.
            if (axis.Length() <= 1e-6f * length)
            {
                axis = a.X == 0 && a.Y == 0 ? N.Vector3.UnitX : new N.Vector3(-a.Y, a.X, 0);
            }
            float angle = length == 0 ? 0 : MathF.Acos(Math.Clamp(N.Vector3.Dot(a, b) / length, -1, 1));
            return new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle) };
        }
    }

    public struct Matrix4x4
    {
        N.Matrix4x4 m;
        public static Matrix4x4 TRS(Vector3 t, Quaternion r, Vector3 s) => new Matrix4x4
        {
            m = N.Matrix4x4.CreateScale(s) * N.Matrix4x4.CreateFromQuaternion(r.q) * N.Matrix4x4.CreateTranslation(t)
        };
        public Matrix4x4 inverse => new Matrix4x4 { m = N.Matrix4x4.Invert(m, out var i) ? i : m };
        public Vector3 MultiplyVector(Vector3 v) => N.Vector3.TransformNormal(v, m);
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static Vector3 acceleration;
        public static float horizontal, vertical;
        public static bool escape;
        /// <summary>
        /// Any axis name other than Horizontal reads the vertical value here, while Unity throws
        /// for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : vertical;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public static class Application
    {
        public static int? level;
        public static bool quit;
        public static void LoadLevel(int index) => level = index;
        public static void Quit() => quit = true;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }
    public static class Time { public static float time, deltaTime = 0.02f; }
    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }
    public static class Mathf { public static float Round(float f) => MathF.Round(f); }
    /// <summary>
    /// This stub keeps none of the values, unlike Unity's Rect, so GUI.Label ignores the position.
    /// </summary>
    public struct Rect { public Rect(float x, float y, float width, float height) { } }

    public static class GUI
    {
        public static string label;
        public static void Label(Rect position, string text) => label = text;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
