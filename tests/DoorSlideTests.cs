/*
 * Drives a two-leaf sliding door through trigger messages and checks where the leaves stand after
 * runs of fixed-step frames. Each step sends OnTriggerEnter or OnTriggerExit to the door with a
 * collider, then lets enough game time pass for the slide to finish.
 */
using UnityEngine;
using Xunit;

public class DoorSlideTests : SceneTest
{
    /// <summary>
    /// With the default 0.1 s step, 20 frames give 2 s of game time, twice the door's timeToMove of
    /// 1.
    /// </summary>
    static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(deltaTime);
        }
    }

    [Fact]
    public void PlayerOpensTheDoorAndItClosesBehindThem()
    {
        GameObject left = Model("DoorLeft", true), right = Model("DoorRight", true);
        left.transform.position = new Vector3(-0.5f, 0, 0);
        right.transform.position = new Vector3(0.5f, 0, 0);
        var door = Load<DoorSlide>(("doorLeft", left), ("doorRight", right), ("offset", new Vector3(-2, 0, 0)),
            ("timeToMove", 1f));
        var robot = new GameObject("Robot") { tag = "Robot" }.AddComponent<SphereCollider>();
        var playerCollider = player.AddComponent<SphereCollider>();
        Frames(1);

        // A collider tagged Robot must leave the door shut.
        door.gameObject.SendMessage("OnTriggerEnter", robot);
        Frames(20);
        Assert.Equal(new Vector3(-0.5f, 0, 0), left.transform.position);

        door.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Frames(20);
        Assert.InRange(left.transform.position.x, -1.65f, -1.45f);
        Assert.InRange(right.transform.position.x, 1.45f, 1.65f);

        door.gameObject.SendMessage("OnTriggerExit", playerCollider);
        Frames(20);
        Assert.Equal(new Vector3(-0.5f, 0, 0), left.transform.position);
        Assert.Equal(new Vector3(0.5f, 0, 0), right.transform.position);

        door.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Frames(20);
        door.gameObject.SendMessage("OnTriggerExit", playerCollider);
        // Three frames is 0.3 s of closing, so the door is re-entered mid-slide and must still end
        // open.
        Frames(3);
        door.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Frames(20);
        Assert.InRange(left.transform.position.x, -1.65f, -1.45f);

        door.gameObject.SendMessage("OnTriggerExit", playerCollider);
        // 40 frames of 0.04 s give 1.6 s, still longer than timeToMove, and the leaf must land
        // exactly on its closed spot.
        Frames(40, 0.04f);
        Assert.Equal(new Vector3(-0.5f, 0, 0), left.transform.position);
    }
}
