/*
 * Base MonoBehaviour for Interaction implementers; each subclass supplies Interact.
 */
using UnityEngine;

namespace Player
{
    public abstract class InteractionComponent : MonoBehaviour, Interaction
    {
        public abstract void Interact();
    }
}
