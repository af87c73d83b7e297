// Stand-in for the Unity engine (UnityEngine, UnityEngine.EventSystems, UnityEngine.UI): only the
// members this project calls, so that its components run outside Unity. The scene lives in statics:
// every GameObject made is in it until GameObject.Destroy takes it out. Transforms hold world values;
// a parent only forms the hierarchy. Physics casts rays against BoxColliders; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => ((Vector3)(a - b)).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override bool Equals(object other) => other is Vector2 v && x == v.x && y == v.y;
        public override int GetHashCode() => HashCode.Combine(x, y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Angle(Vector3 from, Vector3 to)
        {
            float denominator = from.magnitude * to.magnitude;
            if (denominator < 1e-15f) return 0;
            return (float)(Math.Acos(Math.Clamp(Dot(from, to) / denominator, -1f, 1f)) * 180 / Math.PI);
        }
        public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            if (axis.sqrMagnitude < 1e-10f) return identity;
            Vector3 n = axis.normalized;
            double half = angle * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Vector3 a = from.normalized, b = to.normalized;
            float dot = Vector3.Dot(a, b);
            if (dot < -0.999999f)
            {
                Vector3 axis = Vector3.Cross(Vector3.right, a);
                if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(Vector3.up, a);
                return AngleAxis(180, axis);
            }
            Vector3 c = Vector3.Cross(a, b);
            return Normalize(new Quaternion(c.x, c.y, c.z, 1 + dot));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        private static Quaternion Normalize(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public override string ToString() => $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Abs(float f) => Math.Abs(f);
        public static float Atan(float f) => (float)Math.Atan(f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Debug
    {
        /// <summary>Where the host watches drawn lines; nothing is rendered.</summary>
        public static event Action<Vector3, Vector3, Color> LineDrawn;
        /// <summary>
        /// Messages go to standard error here, whereas Unity writes them to its Console and log
        /// file.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => LineDrawn?.Invoke(start, end, color);
    }

    public static class Input
    {
        /// <summary>
        /// A settable field here, so the host can move the pointer; in Unity, mousePosition is a
        /// read-only property fed by the mouse.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public class Material { }

    /// <summary>
    /// An empty class that is not a Component, so it cannot be added to a GameObject, unlike
    /// Unity's Renderer component.
    /// </summary>
    public class Renderer { }

    public class Transform
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.FromToRotation(Vector3.forward, value); }

        public bool IsChildOf(Transform ancestor)
        {
            for (Transform t = this; t != null; t = t.parent)
            {
                if (t == ancestor) return true;
            }
            return false;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class GameObject
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string name;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        internal static IEnumerable<GameObject> Scene => scene;

        /// <summary>
        /// Removes the object from the scene at once and leaves its children there. Unity's Destroy
        /// waits until the end of the frame and destroys the children too.
        /// </summary>
        public static void Destroy(GameObject gameObject) => scene.Remove(gameObject);

        /// <summary>Finds by name, or by a path of names such as "a/b" up the parents.</summary>
        public static GameObject Find(string path)
        {
            // Slashes at both ends are trimmed, and the names are matched up the parents from any
            // object. So, unlike Unity, a leading slash does not require the first name to belong
            // to a root object.
            string[] names = path.Trim('/').Split('/');
            return scene.FirstOrDefault(go =>
            {
                Transform t = go.transform;
                for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
                {
                    if (t == null || t.gameObject.name != names[i]) return false;
                }
                return true;
            });
        }
    }

    public class Collider : Component { }

    /// <summary>A box of size around center, in the object's position and rotation.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            Quaternion inverse = Quaternion.Inverse(transform.rotation);
            Vector3 origin = inverse * (ray.origin - transform.position) - center;
            Vector3 direction = inverse * ray.direction;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] half = { size.x / 2, size.y / 2, size.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside the box does not hit it.
            if (axis < 0 || near > far || near < 0) return false;
            float[] normal = new float[3];
            normal[axis] = d[axis] > 0 ? -1 : 1;
            hit.distance = near;
            hit.point = ray.origin + ray.direction * near;
            hit.normal = transform.rotation * new Vector3(normal[0], normal[1], normal[2]);
            hit.collider = this;
            return true;
        }
    }

    public static class Physics
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        /// <summary>The nearest box collider on a layer of layerMask within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (var go in GameObject.Scene.Where(go => (layerMask & (1 << go.layer)) != 0))
            {
                // Only the first BoxCollider of each object is tested and no other collider type
                // is ever hit, whereas Unity tests every collider.
                var box = go.GetComponent<BoxCollider>();
                if (box != null && box.Raycast(ray, out var hit) && hit.distance <= maxDistance && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }

    /// <summary>A perspective camera looking along its transform's forward.</summary>
    public class Camera : Component
    {
        public float fieldOfView = 60;
        /// <summary>
        /// Fixed at 800 by 600 unless set; in Unity, pixelWidth and pixelHeight are read-only and
        /// follow the screen or render target.
        /// </summary>
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        private float TanHalfFieldOfView => (float)Math.Tan(fieldOfView * Math.PI / 360);

        private Vector3 LocalDirection(Vector3 screen)
        {
            float tan = TanHalfFieldOfView;
            return new Vector3((screen.x / pixelWidth * 2 - 1) * tan * pixelWidth / pixelHeight, (screen.y / pixelHeight * 2 - 1) * tan, 1);
        }

        /// <summary>
        /// The ray starts at the camera's position, while Unity starts it on the near clip plane,
        /// which this camera lacks.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * LocalDirection(position));

        /// <summary>The point position.z in front of the camera; z 0 gives the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * (LocalDirection(position) * position.z);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = TanHalfFieldOfView;
            return new Vector3((local.x / (local.z * tan * pixelWidth / pixelHeight) + 1) / 2 * pixelWidth, (local.y / (local.z * tan) + 1) / 2 * pixelHeight, local.z);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector3 worldPosition;
        public float distance;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// An empty class, not a component, unlike Unity's UI Image.
    /// </summary>
    public class Image { }
}
