/*
 * A Pickup with no members of its own; behaves as Pickup.
 */
namespace Player
{
    public class PickupPalet : Pickup
    {
    }
}
