/*
 * A Pickup subclass with no changes; carried exactly as Pickup.
 */
namespace Player
{
    public class PickupWaterGrid : Pickup
    {
    }
}
