// Stand-in for Unity's GameObject, part of the plain stand-in engine that lets the scripts run
// without Unity: components, children, tags, active state and the life cycle messages.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// The first active object with this name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public GameObject gameObject => this;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                Activate(value);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            // Unity's serializer leaves no UnityEvent field null.
            foreach (var type in Engine.Types(component))
            {
                foreach (var field in type.GetFields(Engine.Declared))
                {
                    if (field.FieldType == typeof(UnityEvent) && field.GetValue(component) == null)
                    {
                        field.SetValue(component, new UnityEvent());
                    }
                }
            }
            Register(component);
            if (activeInHierarchy)
            {
                Engine.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            // The Transform is never registered as a component, so GetComponent<Transform>() gives
            // null here, unlike Unity, which returns the object's Transform.
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>(false).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// A message no component answers is dropped silently here, unlike Unity, which logs an
        /// error by default.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                Engine.Send(component, methodName, value);
            }
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        void Register(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
        }

        internal void Activate(bool active)
        {
            foreach (var component in components.ToArray())
            {
                if (active)
                {
                    Engine.Wake(component);
                }
                else
                {
                    Engine.Send(component, "OnDisable");
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Activate(active);
                }
            }
        }

        internal GameObject Clone(Transform parent)
        {
            var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.SetParent(parent);
            clone.transform.localPosition = parent == null ? transform.position : transform.localPosition;
            clone.transform.localRotation = parent == null ? transform.rotation : transform.localRotation;
            foreach (var component in components)
            {
                // Copied fields keep pointing at the original's objects, unlike Unity's
                // Instantiate, which points references inside the cloned hierarchy at their
                // copies.
                clone.Register(component.Copy());
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Clone(clone.transform);
            }
            return clone;
        }
    }
}
