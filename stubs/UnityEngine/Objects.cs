// Stand-in for the Unity engine (not the engine itself): objects, components and behaviours as
// the game's scripts use them, written for this project from those calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        private static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>A destroyed object counts as null, as in the engine.</summary>
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Copies a GameObject, scene object or template, into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            ((GameObject)original).CopyIntoScene(position, rotation);

        /// <summary>A destroyed object counts as null at once and leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // The stand-in has one scene that is never unloaded, so every object already outlives
            // a load.
        }

        public static Object FindObjectOfType(Type type) =>
            StandIn.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            if (inScene)
            {
                StandIn.scene.Add(this);
            }
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name) => StandIn.scene.FirstOrDefault(g => g && g.name == name);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>On a scene object a behaviour wakes (Awake) as it is added.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (inScene)
            {
                (component as MonoBehaviour)?.Send("Awake");
            }
            return component;
        }

        /// <summary>
        /// Copies this object and each of its components field by field; a field that pointed at
        /// this object or one of its components points at the copy's own.
        /// </summary>
        internal GameObject CopyIntoScene(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name + "(Clone)", false);
            copy.components.Clear();
            var counterpart = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [this] = copy };
            foreach (Component component in components)
            {
                Component own = component.Copy();
                counterpart[component] = own;
                copy.components.Add(own);
            }
            foreach (Component own in copy.components)
            {
                for (Type type = own.GetType(); type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(own) is object value && counterpart.TryGetValue(value, out object mapped))
                        {
                            field.SetValue(own, mapped);
                        }
                    }
                }
            }
            copy.transform = (Transform)counterpart[transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.inScene = true;
            StandIn.scene.Add(copy);
            foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send("Awake");
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp) =>
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Calls the method of that name once, time seconds from now.</summary>
        public void Invoke(string methodName, float time) =>
            StandIn.invokes.Add((this, methodName, Time.time + time, 0));

        /// <summary>Calls the method of that name time seconds from now, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StandIn.invokes.Add((this, methodName, Time.time + time, repeatRate));

        /// <summary>Calls the method of that name, public or private, if this behaviour has one.</summary>
        internal void Send(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Rigidbody : Component
    {
        public bool detectCollisions = true;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box that stays aligned with the world axes, at the object's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
    }
}
