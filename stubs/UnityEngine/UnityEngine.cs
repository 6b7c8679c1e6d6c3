// A plain stand-in for the Unity engine, which does not run here: only the members that src/ calls,
// plus the state that the host in example/ reads and sets. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                // A shallow copy: Unity points a copy's references to the original's own parts at
                // the copy's parts, but here such fields still point at the original's.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        // Leaves the scene at the end of the frame in which Time.time reaches this.
        public static void Destroy(GameObject obj, float t = 0) => obj.destroyTime = Time.time + t;
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> all = new();
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public readonly List<Component> components = new();
        public float destroyTime = float.PositiveInfinity;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(obj => obj.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls that method, private or not, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Unity by default logs an error when no component has the method; this stub
                // passes over it silently.
                method?.Invoke(component, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        /// <summary>
        /// In Unity forward follows rotation; here it is a stored field that only LookAt changes,
        /// and LookAt leaves rotation as it was.
        /// </summary>
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            var direction = target.position - position;
            forward = direction * (1 / direction.magnitude);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1: the force acts for one frame.
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collider : Component
    {
        // Two colliders meet within their reaches together.
        public float reach = 0.5f;
    }

    public class Light : Component
    {
        public float intensity;
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.02 here; Unity measures it anew for every frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public enum KeyCode
    {
        W, A, S, D, Space, Escape
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new();
        public static HashSet<KeyCode> heldBefore = new();
        public static bool mouseButtonDown;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKey(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !heldBefore.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only sets the flag the host loop checks; Unity would close the running player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public enum CursorLockMode
    {
        None, Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loadedScene;
        public static int? sceneToLoad;

        // The host loads it at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public readonly ClickEvent onClick = new();

        public class ClickEvent
        {
            Action listeners;

            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}
