using UnityEngine;

namespace Player
{
    /// <summary>
    /// Interacting puts the object into the player's hand: it is carried as a child of the player
    /// at CarryOffset.
    /// </summary>
    public class Pickup : InteractionComponent
    {
        public override void Interact()
        {
            transform.SetParent(Config.Instance.Player.transform);
            transform.localPosition = Config.Instance.CarryOffset;
        }
    }
}
