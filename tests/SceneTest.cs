using Player;
using UnityEngine;
using Xunit;

// The stand-in engine is global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a new scene holding a Config whose Player looks along +z with an
/// InteractDetection.
/// </summary>
public abstract class SceneTest
{
    protected readonly Config config;
    protected readonly GameObject player;

    protected SceneTest()
    {
        Engine.NewScene();
        player = new GameObject("Player") { tag = "Player" };
        config = new GameObject("Config").AddComponent<Config>();
        config.Player = player;
        config.InteractionDistance = 3;
        config.CarryOffset = new Vector3(0.5f, -0.5f, 0.5f);
        player.AddComponent<InteractDetection>();
    }

    /// <summary>
    /// An object with a pickup of type T, standing at position.
    /// </summary>
    protected static GameObject Item<T>(string name, Vector3 position) where T : Pickup, new()
    {
        var item = new GameObject(name);
        item.transform.position = position;
        item.AddComponent<T>();
        item.AddComponent<SphereCollider>();
        return item;
    }

    /// <summary>
    /// Puts a new item of type T into the player's hand, as its pickup does.
    /// </summary>
    protected static GameObject Carry<T>(string name) where T : Pickup, new()
    {
        var item = Item<T>(name, new Vector3(0, 10, 0));
        item.GetComponent<T>().Interact();
        return item;
    }

    protected static void Click()
    {
        Engine.Press("Fire1");
        Engine.Frame(0.1f);
    }
}
