/*
 * Adds nothing to Pickup, so picking up works the same.
 */
namespace Player
{
    public class PickupRod : Pickup
    {
    }
}
