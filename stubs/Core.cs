// Stand-in for the Unity engine: plain objects, components and behaviours, holding only what the
// game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object left behind by a scene load reads as false.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Unlike Unity, whose default lookup skips inactive GameObjects, this walk also returns
        /// components found on inactive ancestors.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        // Runs the behaviour's own IEnumerator method up to its first yield, then on in the frame loop.
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = FrameLoop.Message(this, methodName);
            FrameLoop.StartRoutine(this, (IEnumerator)method.Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            FrameLoop.invokes.Add(new FrameLoop.Call { owner = this, method = methodName, due = FrameLoop.time + time });
        }

        public void CancelInvoke()
        {
            FrameLoop.invokes.RemoveAll(c => c.owner == this);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>
        /// Unlike Unity, which runs Awake and OnEnable inside AddComponent on an active object,
        /// this only attaches the component; the next FrameLoop.Step wakes it.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            // As Unity's serializer does, null strings of serialized fields read as empty.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                    continue;
                if (field.FieldType == typeof(string) && field.GetValue(component) == null)
                    field.SetValue(component, "");
                string[] strings = field.GetValue(component) as string[];
                for (int i = 0; strings != null && i < strings.Length; i++)
                    strings[i] = strings[i] ?? "";
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike Unity, switching an object off sends no OnDisable, and the active state does not
        /// pass down to child transforms.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeSelf;
            activeSelf = value;
            if (value && !wasActive)
            {
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                {
                    if (behaviour.awoken && behaviour.enabled)
                        FrameLoop.Send(behaviour, "OnEnable");
                }
            }
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }
    }

    /// <summary>
    /// Unlike Unity, position is kept as set and does not move with the parent, which here only
    /// links the chain walked by GetComponentInParent.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public Vector3 forward
        {
            get
            {
                float pitch = rotation.eulerAngles.x * MathF.PI / 180;
                float yaw = rotation.eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.x == 0 && d.y == 0 && d.z == 0)
                return;
            float yaw = MathF.Atan2(d.x, d.z) * 180 / MathF.PI;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }
}
