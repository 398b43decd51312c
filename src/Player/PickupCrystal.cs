/*
 * A Pickup that adds nothing; it carries exactly as Pickup.
 */
namespace Player
{
    public class PickupCrystal : Pickup
    {
    }
}
