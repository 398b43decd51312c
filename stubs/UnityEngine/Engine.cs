// Engine is no Unity type: it is the host's part of the plain stand-in engine, what Unity itself
// does when it loads a scene and runs its frames. The example and the tests call it to play that part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(MonoBehaviour owner, string methodName, IEnumerator routine)> coroutines =
            new List<(MonoBehaviour owner, string methodName, IEnumerator routine)>();

        /// <summary>
        /// Forgets every object, as loading a scene does.
        /// </summary>
        public static void NewScene()
        {
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            Input.pressed.Clear();
        }

        /// <summary>
        /// Input.GetButtonDown(button) is true in the next frame alone.
        /// </summary>
        public static void Press(string button)
        {
            Input.pressed.Add(button);
        }

        /// <summary>
        /// Start once before the first Update, Update on every active behaviour in the order they
        /// were added, then one step of each coroutine.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = Time.smoothDeltaTime = deltaTime;
            var behaviours = components.OfType<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
            Input.pressed.Clear();
        }

        /// <summary>
        /// Sets a field, private ones too, as loading a scene sets [SerializeField] fields.
        /// </summary>
        public static void Set(Object target, string field, object value)
        {
            Types(target).Select(t => t.GetField(field, Declared)).First(f => f != null).SetValue(target, value);
        }

        internal static IEnumerable<Type> Types(object target)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                yield return type;
            }
        }

        /// <summary>
        /// Calls the named method, private or inherited, if the target has one.
        /// </summary>
        internal static object Send(object target, string methodName, object value = null)
        {
            var method = Types(target).Select(t => t.GetMethod(methodName, Declared)).FirstOrDefault(m => m != null);
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            Send(component, "OnEnable");
        }
    }
}
