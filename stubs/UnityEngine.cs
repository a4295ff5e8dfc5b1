// Stands in for the Unity engine: a plain version of only the members the game's scripts call.
// No physics and no rendering: the host part (Host.cs) runs frames and timers on its own clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Unity only marks the object and destroys it after the current Update loop; here a zero
        /// delay removes it from the scene at once.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Only GameObjects are handled here: a component throws InvalidCastException, while
            // Unity would remove just that component.
            var go = (GameObject)obj;
            if (t > 0)
            {
                Host.After(t, () => true, () => Destroy(go));
                return;
            }
            if (go.destroyed)
                return;
            go.destroyed = true;
            Host.scene.Remove(go);
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                b.Call("OnDestroy");
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            // Children are not copied, unlike Unity, which clones the whole hierarchy. Components
            // are shallow copies that share any referenced objects.
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A name that no behaviour has is silently ignored here, while Unity's default logs an
        /// error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Call(methodName, value);
        }

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal void Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        public void Invoke(string methodName, float time) => Host.After(time, () => !gameObject.destroyed, () => Call(methodName));

        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            var wait = routine.Current as WaitForSeconds;
            Host.After(wait == null ? 0 : wait.seconds, () => gameObject.activeSelf && !gameObject.destroyed, () => StartCoroutine(routine));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Quaternion localRotation = Quaternion.identity;
        public Vector3 localPosition;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 forward => rotation * Vector3.forward;
        public Transform GetChild(int index) => children[index];
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            float half = degrees * (float)Math.PI / 360f, s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Quaternion(v.x, v.y, v.z, 0);
            var r = q * u * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    // No physics: a force adds straight to velocity, as an impulse on a body of mass 1.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity = velocity + force;
        public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);
    }

    // No projection: the point lies p.z ahead of the camera along its view axis.
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.forward * p.z;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here, while Unity reads the actual display size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Host.keys.Contains(name);
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public class AudioClip : Object { }

    public class Texture2D : Object { }

    // Nothing is heard: isPlaying tells that a sound was started; a null clip is refused, as in Unity.
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying |= clip != null;
    }

    // Holds its layers' names, which an editor-made controller carries.
    public class RuntimeAnimatorController : Object
    {
        public string[] layers = new string[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public int GetLayerIndex(string layerName) => runtimeAnimatorController == null ? -1 : Array.IndexOf(runtimeAnimatorController.layers, layerName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement { }
