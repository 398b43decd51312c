/*
 * Builds puzzle slots with Load, puts items in the player's hand with Carry, calls Interact or
 * raises an event, and counts win or response invocations with Counter. Each test checks that a
 * win fires only when the item given matches the expected name. It also checks what becomes of the
 * carried item and the slot's model.
 */
using System.Collections.Generic;
using Environment.InteractableObjects.OxygenSupply;
using Player;
using RoboRyanTron.Unite2017.Events;
using UnityEngine;
using Xunit;

public class OxygenSupplyTests : SceneTest
{
    [Fact]
    public void WaterGridWinsOnlyWithTheFittingGrid()
    {
        Counter wrongWins = new Counter(), fittingWins = new Counter();
        var wrongSlot = Load<WaterGridChangeInteraction>(("nameOfFittingWaterGrid", "Grid_New"),
            ("gridGOInSlot", Model("Grid", false)), ("winEvent", wrongWins));
        var fittingSlot = Load<WaterGridChangeInteraction>(("nameOfFittingWaterGrid", "Grid_New"),
            ("gridGOInSlot", Model("Grid", false)), ("winEvent", fittingWins));

        // Grid_Old does not match Grid_New: the slot still takes it, deactivating it, but raises
        // no win.
        GameObject oldGrid = Carry<PickupWaterGrid>("Grid_Old");
        wrongSlot.Interact();
        Assert.False(oldGrid.activeSelf);
        Assert.Equal(0, wrongWins.Count);

        Carry<PickupWaterGrid>("Grid_New");
        fittingSlot.Interact();
        Assert.Equal(1, fittingWins.Count);
    }

    [Fact]
    public void OxygenSupplyWinsOnlyWhileBothFittingRodsAreIn()
    {
        var wins = new Counter();
        var supply = Load<OxygenSupply>(("winEvent", wins));
        supply.slotL = Load<OxygenSupplySlot>(("rod", Model("Rod", false)), ("NameOfFittingRod", "Rod_L"),
            ("oxygenSupply", supply));
        supply.slotR = Load<OxygenSupplySlot>(("rod", Model("Rod", false)), ("NameOfFittingRod", "Rod_R"),
            ("oxygenSupply", supply));

        Carry<PickupRod>("Rod_L");
        supply.slotL.Interact();
        Assert.Equal(0, wins.Count);
        GameObject rightRod = Carry<PickupRod>("Rod_R");
        supply.slotR.Interact();
        Assert.Equal(1, wins.Count);

        // Using the left slot again gives Rod_L back to the player; the later use of the right
        // slot must not raise a second win.
        supply.slotL.Interact();
        Assert.Equal("Rod_L", player.GetComponentInChildren<PickupRod>().gameObject.name);
        supply.slotR.Interact();
        Assert.False(rightRod.activeSelf);
        Assert.Equal(1, wins.Count);
    }

    [Fact]
    public void GeneratorSlotGivesItsCrystalAndWinsWithGemBlue()
    {
        // Kreuz_Blue is put in hand and then deactivated; the slot's first use must reactivate
        // this same object and hide kreuzModel.
        GameObject kreuz = Carry<PickupCrystal>("Kreuz_Blue");
        kreuz.SetActive(false);
        GameObject kreuzModel = Model("Kreuz_Blue", true), gemModel = Model("Gem_Blue", false);
        Counter wins = new Counter(), emptySlotWins = new Counter();
        var slot = Load<CrystalGeneratorSlot>(("crystals", new[] { kreuzModel, gemModel }), ("winEvent", wins));
        var emptySlot = Load<CrystalGeneratorSlot>(("crystals", new[] { Model("Kreuz_Blue", false) }),
            ("winEvent", emptySlotWins), ("crystalInSlot", ""));

        slot.Interact();
        Assert.True(kreuz.activeSelf);
        Assert.False(kreuzModel.activeSelf);

        // emptySlot takes the Kreuz_Blue now in hand, which deactivates it, yet raises no win.
        emptySlot.Interact();
        Assert.False(kreuz.activeSelf);
        Assert.Equal(0, emptySlotWins.Count);

        GameObject gem = Carry<PickupCrystal>("Gem_Blue-1(Clone)0");
        slot.Interact();
        Assert.True(gemModel.activeSelf);
        Assert.Equal(1, wins.Count);

        // A further use hands the gem back, active, and hides gemModel again.
        slot.Interact();
        Assert.True(gem.activeSelf);
        Assert.False(gemModel.activeSelf);
    }

    [Fact]
    public void SmelterySpawnsTheCrystalOfEachPairOnceBothSlotsAreFilled()
    {
        var prefabs = new List<GameObject>();
        // Ten inactive prefabs Crystal0 to Crystal9 are shared by both smelteries; a spawn is
        // found by the "(Clone)N" name the test expects.
        for (int i = 0; i < 10; i++)
        {
            prefabs.Add(Model("Crystal" + i, false));
        }
        CrystalSmeltery first = Smeltery(prefabs), second = Smeltery(prefabs);

        Carry<PickupCrystal>("Sphere");
        first.slotL.Interact();
        // With only the left slot filled, no clone of any prefab exists yet.
        Assert.All(prefabs, prefab => Assert.Null(GameObject.Find(prefab.name + "(Clone)0")));

        Carry<PickupCrystal>("Pyramid");
        first.slotR.Interact();
        Assert.Equal(first.spawnpoint.transform.position, GameObject.Find("Crystal1(Clone)0").transform.position);

        Carry<PickupCrystal>("Diamond");
        // A further right-slot use with Diamond must spawn another Crystal1 clone, named with
        // suffix 1.
        first.slotR.Interact();
        Assert.NotNull(GameObject.Find("Crystal1(Clone)1"));

        // The second smeltery's left slot is used before Sticks goes in on the right; the pair
        // must spawn Crystal9.
        second.slotL.Interact();
        Carry<PickupCrystal>("Sticks");
        second.slotR.Interact();
        Assert.NotNull(GameObject.Find("Crystal9(Clone)0"));
    }

    static CrystalSmeltery Smeltery(List<GameObject> prefabs)
    {
        var spawnpoint = new GameObject("Spawnpoint");
        spawnpoint.transform.position = new Vector3(4, 1, 0);
        var smeltery = Load<CrystalSmeltery>(("spawnpoint", spawnpoint), ("crystalPrefabs", prefabs));
        // Both slots get empty crystals arrays and a back-reference to their smeltery, assigned
        // after the smeltery's Load has woken it.
        smeltery.slotL = Load<CrystalSmelterySlot>(("crystals", new GameObject[0]), ("crystalSmeltery", smeltery));
        smeltery.slotR = Load<CrystalSmelterySlot>(("crystals", new GameObject[0]), ("crystalSmeltery", smeltery));
        return smeltery;
    }

    [Fact]
    public void WaterTankUsesUpPalletsAndIsSolvedBySolution()
    {
        var tankEvent = new GameEvent();
        var solved = new Counter();
        // Raising tankEvent is the only way this test reaches the tank; solved counts the Response
        // calls.
        Load<WaterTank>(("Event", tankEvent), ("Response", solved));

        // Pallet_Water is used up, deactivated, with no response; only Pallet_Solution triggers
        // one.
        GameObject water = Carry<PickupPalet>("Pallet_Water");
        tankEvent.Raise();
        Assert.False(water.activeSelf);
        Assert.Equal(0, solved.Count);

        GameObject solution = Carry<PickupPalet>("Pallet_Solution");
        tankEvent.Raise();
        Assert.False(solution.activeSelf);
        Assert.Equal(1, solved.Count);

        // A third raise after the solution is used gives no further response.
        tankEvent.Raise();
        Assert.Equal(1, solved.Count);
    }
}
