// Stand-in of Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): no editor, no hierarchy, no serialisation. EngineHost runs the messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool bDestroyed;

        static bool IsGone(Object o)
        {
            return o is null || o.bDestroyed;
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return IsGone(a) ? IsGone(b) : !IsGone(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Done at the frame's end, or after t seconds of scaled time.
        public static void Destroy(Object obj, float t = 0f)
        {
            EngineHost.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.bKept = true;
        }

        // Active objects only; disabled components are found too.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineHost.objects.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool bKept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public Component AddComponent(Type type)
        {
            // No Awake is sent here, unlike Unity, which calls it at once on a component added to
            // an active object.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Awake reaches a component when its object is first active after its scene was built.
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !EngineHost.bBuilding)
            {
                foreach (Component c in components.ToArray())
                {
                    EngineHost.Awaken(c);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Component GetComponent(string type)
        {
            return gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
        }
    }

    // Position and rotation only; an object has no parent, so root is the transform itself.
    public class Transform : Component
    {
        public Vector3 position;
        Vector3 euler;

        public Vector3 localEulerAngles
        {
            get { return euler; }
            // The wrapped angles are stored and returned as given; Unity derives them from the
            // rotation, so a pitch past 90 degrees may come back there as a different but equal
            // triple.
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float angle)
        {
            return ((angle % 360f) + 360f) % 360f;
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(euler.x, euler.y, euler.z); }
        }

        public Transform root
        {
            get { return this; }
        }

        public Vector3 TransformDirection(float x, float y, float z)
        {
            return rotation * new Vector3(x, y, z);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float yaw = (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = (float)Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
            localEulerAngles = new Vector3(pitch, yaw, 0f);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool bAwoken, bStarted;
        internal readonly List<Invocation> invokes = new List<Invocation>();
        internal readonly List<KeyValuePair<IEnumerator, int>> coroutines = new List<KeyValuePair<IEnumerator, int>>();

        internal class Invocation
        {
            public string method;
            public float due, repeat;
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        // Runs to the first yield now, as Unity does.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(new KeyValuePair<IEnumerator, int>(routine, EngineHost.frame));
            }
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)EngineHost.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
