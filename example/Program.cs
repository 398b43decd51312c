/*
 * Builds a small scene in code, station by station, runs its frames through Engine and presses
 * Fire1 as a player would, printing a numbered line for each step. Load creates each station
 * inactive with a SphereCollider, fills its serialized fields by reflection and only then
 * activates it, so Awake and OnEnable already see those fields. Use moves and turns the shared
 * player beside a target and holds Fire1 down for one frame of 0.1 seconds. Listeners added by
 * Fires append names to the static fired list, and Fired reads and empties it, so each read
 * reports only what was raised since the previous one.
 */
using System;
using System.Collections.Generic;
using Environment;
using Environment.InteractableObjects.OxygenSupply;
using Player;
using QuadaTix.Framework;
using RoboRyanTron.Unite2017.Events;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Plays the engine's part for one scene: builds it in code, as the scene file would, then runs
/// frames and presses Fire1 as a player would. Stations stand 10 apart along z.
/// </summary>
public static class Program
{
    static GameObject player;
    /// <summary>
    /// Only the listeners made by Fires add to this list, and Fired empties it on each read.
    /// </summary>
    static readonly List<string> fired = new List<string>();

    public static void Main()
    {
        player = new GameObject("Player") { tag = "Player" };
        var playerCollider = player.AddComponent<SphereCollider>();
        var config = new GameObject("Config").AddComponent<Config>();
        config.Player = player;
        config.InteractionDistance = 3;
        // Pickup.Interact places a picked item at this offset under Config.Instance.Player; under
        // this player, turned to yaw -90 by Use, that is player + (-0.5, -0.5, 0.5) in world
        // space, e.g. (1.5, -0.5, 24.5) after picking the Sphere at z 24.
        config.CarryOffset = new Vector3(0.5f, -0.5f, 0.5f);
        player.AddComponent<InteractDetection>();
        Console.WriteLine($"1. Config: Player at {player.transform.position}, InteractionDistance "
            + $"{config.InteractionDistance}, CarryOffset {config.CarryOffset}");

        var positions = new List<GameObject>();
        for (int i = 1; i <= 3; i++)
        {
            positions.Add(At(new GameObject("RoomPosition" + i), new Vector3(100 * i, 0, 0)));
        }
        var rooms = new List<GameObject> { At(new GameObject("Lab"), new Vector3(0, -100, 0)),
            At(new GameObject("Reactor"), new Vector3(0, -100, 0)) };
        Load<RoomGenerator>("RoomGenerator", Vector3.zero, ("criticalRooms", rooms),
            ("bonusRooms", new List<GameObject>()), ("validRoomPositions", positions));
        // Instantiate names a copy after its source plus "(Clone)", and Find returns the first
        // active object of that name, so these look for generated copies, not the templates.
        Console.WriteLine($"2. Rooms: Lab at {GameObject.Find("Lab(Clone)").transform.position}, "
            + $"Reactor at {GameObject.Find("Reactor(Clone)").transform.position}");

        GameObject doorLeft = At(new GameObject("DoorLeft"), new Vector3(0.5f, 0, 10));
        GameObject doorRight = At(new GameObject("DoorRight"), new Vector3(-0.5f, 0, 10));
        var door = Load<DoorSlide>("Door", new Vector3(0, 0, 10), ("doorLeft", doorLeft), ("doorRight", doorRight),
            ("offset", new Vector3(1, 0, 0)), ("timeToMove", 1f));
        // Engine.Frame calls Start only in a behaviour's first frame, so this frame gives the door
        // its Start before the trigger messages; Frame sends no trigger messages itself, hence
        // SendMessage.
        Frames(1);
        player.transform.position = door.transform.position;
        door.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        // 15 frames of 0.1 s make 1.5 s, more than the door's timeToMove of 1.
        Frames(15);
        string open = $"{doorLeft.transform.position} and {doorRight.transform.position}";
        player.transform.position = new Vector3(0, 0, 12);
        door.gameObject.SendMessage("OnTriggerExit", playerCollider);
        Frames(15);
        Console.WriteLine($"3. Door: open at {open}, closed at {doorLeft.transform.position} and "
            + doorRight.transform.position);

        var crystalPrefabs = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            GameObject prefab = Item<PickupCrystal>(i == 1 ? "Gem_Blue-1" : "Crystal-" + i, new Vector3(0, -100, 0));
            // Inactive objects get no Start or Update and are skipped by Find and RaycastAll;
            // Instantiate copies activeSelf, so clones of these prefabs also start inactive.
            prefab.SetActive(false);
            crystalPrefabs.Add(prefab);
        }
        var smeltery = Load<CrystalSmeltery>("CrystalSmeltery", new Vector3(0, 0, 21),
            ("spawnpoint", At(new GameObject("Spawnpoint"), new Vector3(0, 0, 28))), ("crystalPrefabs", crystalPrefabs));
        // The slots are assigned after Load has activated the smeltery, so its Awake and OnEnable
        // ran while they were null; the oxygen supply's slots follow the same order.
        smeltery.slotL = SmelterySlot(smeltery, new Vector3(0, 0, 20));
        smeltery.slotR = SmelterySlot(smeltery, new Vector3(0, 0, 22));
        Use(Item<PickupCrystal>("Sphere", new Vector3(0, 0, 24)));
        Use(smeltery.slotL.gameObject);
        Use(Item<PickupCrystal>("Pyramid", new Vector3(0, 0, 26)));
        Use(smeltery.slotR.gameObject);
        GameObject gem = GameObject.Find("Gem_Blue-1(Clone)0");
        Console.WriteLine($"4. Smeltery: slots hold {smeltery.slotL.crystalInSlot} and {smeltery.slotR.crystalInSlot}, "
            + $"{gem.name} stands at {gem.transform.position}");

        var generator = Load<CrystalGeneratorSlot>("CrystalGeneratorSlot", new Vector3(0, 0, 30),
            ("crystals", new[] { Hidden("Gem_Blue") }), ("crystalInSlot", ""), ("IsFilled", false),
            ("winEvent", Fires("generator winEvent")));
        Use(gem);
        Use(generator.gameObject);
        Console.WriteLine($"5. Generator: slot holds {generator.crystalInSlot}; fired: {Fired()}");

        var supply = Load<OxygenSupply>("OxygenSupply", new Vector3(0, 0, 41), ("winEvent", Fires("oxygen winEvent")));
        supply.slotL = Load<OxygenSupplySlot>("OxygenSupplySlotL", new Vector3(0, 0, 40), ("rod", Hidden("Rod")),
            ("NameOfFittingRod", "Rod_Left"), ("oxygenSupply", supply));
        supply.slotR = Load<OxygenSupplySlot>("OxygenSupplySlotR", new Vector3(0, 0, 42), ("rod", Hidden("Rod")),
            ("NameOfFittingRod", "Rod_Right"), ("oxygenSupply", supply));
        Use(Item<PickupRod>("Rod_Right", new Vector3(0, 0, 44)));
        Use(supply.slotL.gameObject);
        // Reading here empties the list, so the printed line keeps what the wrong rod raised apart
        // from what the later steps raised.
        string wrongRod = Fired();
        Use(supply.slotL.gameObject);
        Use(supply.slotR.gameObject);
        Use(Item<PickupRod>("Rod_Left", new Vector3(0, 0, 46)));
        Use(supply.slotL.gameObject);
        Console.WriteLine($"6. Oxygen: fired with the right rod in the left slot: {wrongRod}; "
            + $"with both rods in their slots: {Fired()}");

        GameObject oldGrid = new GameObject("Grid");
        var grid = Load<WaterGridChangeInteraction>("WaterGridSlot", new Vector3(0, 0, 50),
            ("nameOfFittingWaterGrid", "WaterGrid_New"), ("gridGOInSlot", oldGrid), ("winEvent", Fires("grid winEvent")));
        Use(Item<PickupWaterGrid>("WaterGrid_New", new Vector3(0, 0, 52)));
        Use(grid.gameObject);
        Console.WriteLine($"7. Water grid: IsSolved {grid.IsSolved}; fired: {Fired()}");

        var tankEvent = new GameEvent { name = "WaterTankInteraction" };
        Load<WaterTank>("WaterTank", new Vector3(0, 0, 60), ("Event", tankEvent), ("Response", Fires("tank Response")));
        GameObject pallet = Item<PickupPalet>("Pallet_Solution", new Vector3(0, 0, 62));
        Use(pallet);
        // GameEvent.Raise calls OnEventRaised on every listener registered at that moment, passing
        // the event's name.
        tankEvent.Raise();
        Console.WriteLine($"8. Water tank: Pallet_Solution active {pallet.activeSelf}; fired: {Fired()}");

        Load<GravityChanger>("GravityChanger", new Vector3(0, 0, 70));
        // Singleton<Events>.Instance creates the shared Events object on first use;
        // OnGravityChanged is a plain Action field, so invoking it with no subscriber throws
        // NullReferenceException.
        Singleton<Events>.Instance.OnGravityChanged(new Vector3(0, 9.81f, 0));
        string changed = Physics.gravity.ToString();
        config.Gravity = new Vector3(0, -9.81f, 0);
        config.UseConfigGravity = true;
        Frames(1);
        Console.WriteLine($"9. Gravity: {changed} after OnGravityChanged, {Physics.gravity} from the config");
    }

    static GameObject At(GameObject gameObject, Vector3 position)
    {
        gameObject.transform.position = position;
        return gameObject;
    }

    static GameObject Hidden(string name)
    {
        var model = new GameObject(name);
        model.SetActive(false);
        return model;
    }

    /// <summary>
    /// A scene object with a T and a collider to aim at, woken once its fields are set.
    /// </summary>
    static T Load<T>(string name, Vector3 position, params (string field, object value)[] fields)
        where T : Component, new()
    {
        GameObject owner = At(new GameObject(name), position);
        // Added while inactive, components are registered but not woken; SetActive(true) then
        // sends each Awake and OnEnable with every field set, and Start waits for the next Frame.
        owner.SetActive(false);
        owner.AddComponent<SphereCollider>();
        T component = owner.AddComponent<T>();
        foreach (var (field, value) in fields)
        {
            // Engine.Set finds a field of exactly this name declared on T or a base type, private
            // included; no such field throws InvalidOperationException, a value of the wrong type
            // ArgumentException.
            Engine.Set(component, field, value);
        }
        owner.SetActive(true);
        return component;
    }

    static GameObject Item<T>(string name, Vector3 position) where T : Pickup, new()
    {
        GameObject item = At(new GameObject(name), position);
        item.AddComponent<T>();
        item.AddComponent<SphereCollider>();
        return item;
    }

    static CrystalSmelterySlot SmelterySlot(CrystalSmeltery smeltery, Vector3 position)
    {
        var models = new[] { Hidden("Sphere"), Hidden("Pyramid"), Hidden("Cube"), Hidden("Diamond"), Hidden("Sticks") };
        return Load<CrystalSmelterySlot>("CrystalSmelterySlot", position, ("crystals", models),
            ("crystalSmeltery", smeltery));
    }

    static UnityEvent Fires(string name)
    {
        var unityEvent = new UnityEvent();
        unityEvent.AddListener(() => fired.Add(name));
        return unityEvent;
    }

    static string Fired()
    {
        string names = fired.Count == 0 ? "nothing" : string.Join(", ", fired);
        fired.Clear();
        return names;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each frame ends by clearing pressed buttons, so a Press counts in one frame only.
            Engine.Frame(0.1f);
        }
    }

    /// <summary>
    /// Walks up beside the target, turns to face it and presses Fire1.
    /// </summary>
    static void Use(GameObject target)
    {
        // For a target at (0, 0, z) the player stands at (2, 0, z), and yaw -90 turns its forward
        // (0, 0, 1) to (-1, 0, 0). A ray from there along forward meets a 0.5 radius sphere on the
        // target at distance 1.5, within the InteractionDistance of 3, and misses spheres 1 or
        // more away along z.
        player.transform.position = target.transform.position + new Vector3(2, 0, 0);
        player.transform.eulerAngles = new Vector3(0, -90, 0);
        Engine.Press("Fire1");
        Frames(1);
    }
}
