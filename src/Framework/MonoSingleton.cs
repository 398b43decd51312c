using UnityEngine;

namespace QuadaTix.Framework
{
    /// <summary>
    /// The one instance of T in the scene, set when it wakes.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance { get; private set; }

        protected virtual void Awake()
        {
            Instance = this as T;
        }
    }
}
