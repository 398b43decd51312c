// Small replacement, written from this project's callers, for the outside GameEventListener script
// (no registry serves it): listens to Event while enabled and invokes Response when it is raised.
using UnityEngine;
using UnityEngine.Events;

namespace RoboRyanTron.Unite2017.Events
{
    public class GameEventListener : MonoBehaviour
    {
        public GameEvent Event;
        public UnityEvent Response;

        private void OnEnable()
        {
            Event.RegisterListener(this);
        }

        private void OnDisable()
        {
            Event.UnregisterListener(this);
        }

        public virtual void OnEventRaised(string eName)
        {
            Response.Invoke();
        }
    }
}
