// Stand-in for the game engine's object model (UnityEngine): objects, components, scripts and their
// messages, game objects with their activation, and transforms. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object counts as null, as in the engine.
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Copies a game object with its children and components; references to parts of the
        // original are pointed at the matching parts of the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, and any other object makes this cast throw;
            // Unity's Instantiate also takes a component and returns its copy.
            GameObject copy = Copy((GameObject)original, null, copies);
            foreach (Object part in copies.Values)
            {
                for (Type type = part.GetType(); part is MonoBehaviour && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object target;
                        if (field.GetValue(part) is Object value && copies.TryGetValue(value, out target))
                            field.SetValue(part, target);
                    }
                }
            }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Host.Activate(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                // MemberwiseClone copies every field, private ones too, and a list or array stays
                // shared with the original, whereas Unity copies only serialized fields.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.enabledNow = clone.started = false;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        // Game objects are destroyed at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only game objects can be destroyed: the end-of-frame pass casts each entry to
            // GameObject, so a component fails there, while Unity removes just that component.
            Host.destroying.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj is Component ? ((Component)obj).gameObject : (GameObject)obj).kept = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject gives an empty array, unlike
            // Unity.
            Component[] found = Host.Components().Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class Component : Object
    {
        static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        internal bool awoken, enabledNow, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        // Calls the method of that name, private or public, if the component has one; what it
        // throws is printed and the frame goes on.
        internal void Send(string message, object value = null)
        {
            MethodInfo method;
            var key = Tuple.Create(GetType(), message);
            if (!methods.TryGetValue(key, out method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // With no such method nothing happens, while Unity's SendMessage by default logs an
            // error when no component receives the message.
            if (method == null)
                return;
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                method.Invoke(this, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
            }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                Console.WriteLine(e.GetType().Name + " in " + GetType().Name + "." + message + ": " + e.Message);
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.roots.Add(transform);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Adds the components that the type requires first.
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    var component = (Component)Activator.CreateInstance(required.type);
                    component.gameObject = this;
                    components.Add(component);
                }
            }
            var added = new T { gameObject = this };
            components.Add(added);
            return added;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
            Host.Activate(this);
        }

        public void SendMessage(string message, object value = null)
        {
            foreach (Component component in components.ToArray())
                component.Send(message, value);
        }

        public static GameObject Find(string name)
        {
            // Only the whole name is matched; Unity's Find also takes slash-separated paths.
            return Host.Objects().FirstOrDefault(obj => obj.name == name);
        }
    }

    // The position is the parent's position plus the local one; rotation and scale of parents are not
    // modelled.
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position; null makes a root of the scene.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                (parentTransform == null ? Host.roots : parentTransform.children).Remove(this);
                parentTransform = value;
                (value == null ? Host.roots : value.children).Add(this);
                position = world;
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            localRotation = Quaternion.Euler(new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0));
        }

        public void Translate(Vector3 translation)
        {
            localPosition = localPosition + translation;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
