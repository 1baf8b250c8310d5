// Stand-in for the game engine (Unity): only the members that src/ calls, plus the few that the start
// example and the tests need to build objects and send lifecycle calls. It renders, simulates and
// networks nothing; the patches compute every result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Every component added to a GameObject, in the order it was added.
        /// </summary>
        internal static readonly List<Component> live = new List<Component>();

        public static T FindObjectOfType<T>() where T : Object
        {
            return live.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Clones a GameObject with its components, placed at the position under the parent.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject copy = new GameObject();
            copy.transform.position = position;
            copy.transform.parent = parent;
            foreach (Component component in ((GameObject)(Object)original).components)
            {
                copy.Attach(component.Copy());
            }
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject()
        {
            transform = new Transform();
            transform.owner = this;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            live.Add(component);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Looks on this object first, then down through its children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// Calls the method of that name, if it has one, on each component, as the engine sends
        /// Awake, Start and Update.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 up = new Vector3(0, 1, 0);
        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }

        /// <summary>
        /// A vector longer than maxLength is scaled to maxLength; a negative maxLength also turns it
        /// around.
        /// </summary>
        public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
        {
            float length = vector.magnitude;
            return length * length > maxLength * maxLength ? vector * (maxLength / length) : vector;
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the last frame; whoever runs the frames sets it.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// A float from min up to max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public class Material
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats[name];
    }

    public class Animator
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats[name];
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent
    {
        public float speed;
        public float stoppingDistance;
    }
}

namespace Unity.Netcode
{
    public class NetworkObject : UnityEngine.MonoBehaviour
    {
        public bool IsSpawned { get; private set; }

        public void Spawn(bool destroyWithScene)
        {
            IsSpawned = true;
        }
    }
}
