// A plain stand-in for the Unity engine: the members the scripts call, and a scene and frame loop that run them.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Object
    {
        public string name;

        /// <summary>
        /// Destroying a component here removes its whole GameObject, and only once a later frame's
        /// time reaches the delay; Unity's Destroy on a component removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Owner(obj).destroyAt = Time.time + t;
        public static void DontDestroyOnLoad(Object target) => Owner(target).kept = true;
        public static implicit operator bool(Object obj) => obj != null && Engine.Objects.Contains(Owner(obj));
        static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal float destroyAt = float.PositiveInfinity;
        internal bool kept;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Awake();
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public virtual void Awake() { }
        public virtual void Start() { }
        public virtual void Update() { }
        public virtual void LateUpdate() { }
        public virtual void Main() { }
    }

    public class Transform : Component
    {
        N.Quaternion q = N.Quaternion.Identity;
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Quaternion rotation
        {
            get => new(q);
            set => q = N.Quaternion.Normalize(value.Numeric);
        }

        public Vector3 eulerAngles => new(
            Mathf.Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
            Mathf.Degrees(MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
            Mathf.Degrees(MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z).Numeric;
            q = N.Quaternion.Normalize(relativeTo == Space.Self ? q * turn : turn * q);
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation = Quaternion.Euler(Mathf.Degrees(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z))),
                Mathf.Degrees(MathF.Atan2(d.x, d.z)), 0);
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain shared field here; Unity's Renderer.material getter hands back a copy of the
        /// material for this renderer the first time it is read.
        /// </summary>
        public Material material;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets;
        public Vector2 mainTextureScale;

        public Material(params string[] textureNames) => offsets = textureNames.ToDictionary(n => n, n => new Vector2(0, 0));

        public bool HasProperty(string name) => offsets.ContainsKey(name);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets[name];
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 one => new(1, 1, 1);
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        internal Quaternion(N.Quaternion q) => (x, y, z, w) = (q.X, q.Y, q.Z, q.W);

        internal N.Quaternion Numeric => new(x, y, z, w);

        public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var p = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.Numeric);
            return new(p.X, p.Y, p.Z);
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180;

        public static float Cos(float f) => MathF.Cos(f);
        public static float Floor(float f) => MathF.Floor(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static float LerpAngle(float a, float b, float t)
        {
            var delta = ((b - a) % 360 + 360) % 360;
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }

        internal static float Degrees(float radians) => (radians / Deg2Rad % 360 + 360) % 360;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Random
    {
        public static Quaternion rotation => new(N.Quaternion.Normalize(new N.Quaternion(Gauss(), Gauss(), Gauss(), Gauss())));

        static float Gauss() => MathF.Sqrt(-2 * MathF.Log(1 - System.Random.Shared.NextSingle())) * MathF.Cos(2 * MathF.PI * System.Random.Shared.NextSingle());
    }

    public static class Debug
    {
        /// <summary>
        /// Prints to the console with the context object's name in parentheses, instead of writing
        /// to Unity's log.
        /// </summary>
        public static void LogWarning(object message, Object context) => Console.WriteLine($"Warning: {message} ({context.name})");
    }

    public static class Engine
    {
        public static readonly List<GameObject> Objects = new();

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Objects.RemoveAll(o => o.destroyAt <= Time.time);
            var scripts = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Start();
            }
            scripts.ForEach(s => s.Update());
            scripts.ForEach(s => s.LateUpdate());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene name is ignored and nothing is loaded: objects not marked kept are removed at
        /// once, whereas Unity finishes LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.Objects.RemoveAll(o => !o.kept);
    }
}
