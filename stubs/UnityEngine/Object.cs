// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removal takes effect at once here; Unity destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                gameObject.inScene = false;
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        // Copies a prefab into the scene; fields that point at the prefab's own parts point at the copy's.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here: given a component, source is null and the
            // clone fails. Unity instead copies that component's object and returns the copy's
            // component.
            GameObject source = original as GameObject;
            GameObject copy = (GameObject)source.MemberwiseClone();
            copy.name = source.name + "(Clone)";
            copy.components = new List<Component>();
            Dictionary<object, object> parts = new Dictionary<object, object> { [source] = copy };
            foreach (Component component in source.components)
            {
                Component part = (Component)component.MemberwiseClone();
                part.gameObject = copy;
                if (part is MonoBehaviour script)
                {
                    script.awoken = script.started = false;
                }
                parts[component] = part;
                copy.components.Add(part);
            }
            foreach (Component part in copy.components)
            {
                for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(part);
                        if (value != null && parts.TryGetValue(value, out object own))
                        {
                            field.SetValue(part, own);
                        }
                    }
                }
            }
            copy.transform = (Transform)parts[source.transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Add(copy);
            copy.Wake();
            return copy as T;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            Array array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool inScene;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!Engine.loading)
            {
                Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            // There is no hierarchy here, so only the object itself is searched; Unity also looks
            // through its children.
            return GetComponent<T>();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag simply finds nothing here; Unity throws for a tag not defined in
            // the project.
            return Engine.objects.FirstOrDefault(g => g.active && g.tag == tag);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A message with no matching method passes silently here; Unity's SendMessage reports
            // an error by default when no script receives it.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }

        // Awake runs once for each script, when its object is first active in the scene.
        internal void Wake()
        {
            if (!inScene || !active)
            {
                return;
            }
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                script.Call("Awake");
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

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        // Messages are found by name, private ones too, as Unity does.
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }
    }
}
