// Stand-in for Unity's MonoBehaviour, part of the plain stand-in engine that lets the scripts run
// without Unity; Engine sends its messages (Awake, OnEnable, Start, Update, ...).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the method up to its first yield now, then one step a frame after Update.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Engine.Send(this, methodName);
            if (routine.MoveNext())
            {
                Engine.coroutines.Add((this, methodName, routine));
            }
        }

        /// <summary>
        /// Stops every coroutine of this behaviour started with that method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        }
    }
}
