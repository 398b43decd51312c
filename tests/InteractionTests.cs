/*
 * Presses Fire1 with the player at the origin looking along +z and an InteractionDistance of 3.
 * Each test checks which pickup ends up parented to the player at CarryOffset.
 */
using Player;
using UnityEngine;
using Xunit;

public class InteractionTests : SceneTest
{
    [Fact]
    public void Fire1CarriesTheCrystalInReachAndLeavesOneBeyondIt()
    {
        GameObject near = Item<PickupCrystal>("Sphere", new Vector3(0, 0, 2));
        GameObject far = Item<PickupCrystal>("Cube", new Vector3(0, 0, 5));

        Click();
        Assert.Same(player.transform, near.transform.parent);
        Assert.Equal(config.CarryOffset, near.transform.localPosition);
        Assert.Same(near, player.GetComponentInChildren<PickupCrystal>().gameObject);

        // The crystal at z = 5 is past the reach of 3, so this click must leave it where it
        // stands.
        Click();
        Assert.Null(far.transform.parent);
        Assert.Equal(new Vector3(0, 0, 5), far.transform.position);
    }

    [Fact]
    public void Fire1UsesTheNearestInteractableOnTheRay()
    {
        // Both crystals are within reach; the one at 1.5 is nearer on the ray, so it is taken
        // although it is created second.
        GameObject far = Item<PickupCrystal>("Cube", new Vector3(0, 0, 2.5f));
        GameObject near = Item<PickupCrystal>("Sphere", new Vector3(0, 0, 1.5f));

        Click();
        Assert.Same(player.transform, near.transform.parent);
        Assert.Null(far.transform.parent);
    }
}
