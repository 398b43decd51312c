using Player;
using UnityEngine;
using UnityEngine.Events;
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

    /// <summary>
    /// A component of type T on a new object that wakes once its fields are set, as a scene loads.
    /// </summary>
    protected static T Load<T>(params (string field, object value)[] fields) where T : Component, new()
    {
        var owner = new GameObject(typeof(T).Name);
        owner.SetActive(false);
        var component = owner.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            Engine.Set(component, field, value);
        }
        owner.SetActive(true);
        return component;
    }

    protected static GameObject Model(string name, bool active)
    {
        var model = new GameObject(name);
        model.SetActive(active);
        return model;
    }

    protected static void Click()
    {
        Engine.Press("Fire1");
        Engine.Frame(0.1f);
    }
}

/// <summary>
/// A UnityEvent that counts its invocations.
/// </summary>
public class Counter : UnityEvent
{
    public int Count;

    public Counter()
    {
        AddListener(() => Count++);
    }
}
