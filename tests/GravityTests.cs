/*
 * Checks that a gravity-changed event overrides Physics.gravity at once. Once UseConfigGravity is
 * set with a GravityChanger in the scene, the next frame must restore config.Gravity.
 */
using Environment;
using QuadaTix.Framework;
using UnityEngine;
using Xunit;

public class GravityTests : SceneTest
{
    [Fact]
    public void OnGravityChangedSetsGravityUntilConfigGravityIsUsed()
    {
        new GameObject("Gravity").AddComponent<GravityChanger>();
        config.Gravity = new Vector3(0, -9.81f, 0);
        Physics.gravity = config.Gravity;

        Singleton<Events>.Instance.OnGravityChanged(new Vector3(0, 9.81f, 0));
        Assert.Equal(new Vector3(0, 9.81f, 0), Physics.gravity);

        config.UseConfigGravity = true;
        Engine.Frame(0.1f);
        Assert.Equal(config.Gravity, Physics.gravity);
    }
}
