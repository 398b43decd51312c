// Small replacement, written from this project's callers, for the outside GameEvent script (a
// ScriptableObject event that no registry serves): raising it tells each registered listener.
using System.Collections.Generic;
using UnityEngine;

namespace RoboRyanTron.Unite2017.Events
{
    public class GameEvent : ScriptableObject
    {
        readonly List<GameEventListener> listeners = new List<GameEventListener>();

        public void Raise()
        {
            foreach (var listener in listeners.ToArray())
            {
                listener.OnEventRaised(name);
            }
        }

        public void RegisterListener(GameEventListener listener)
        {
            listeners.Add(listener);
        }

        public void UnregisterListener(GameEventListener listener)
        {
            listeners.Remove(listener);
        }
    }
}
