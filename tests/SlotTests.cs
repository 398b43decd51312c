using Environment.InteractableObjects.OxygenSupply;
using Player;
using UnityEngine;
using Xunit;

public class SlotTests : SceneTest
{
    [Fact]
    public void WaterGridWinsOnlyWithTheFittingGrid()
    {
        Counter wrongWins = new Counter(), fittingWins = new Counter();
        var wrongSlot = Load<WaterGridChangeInteraction>(("nameOfFittingWaterGrid", "Grid_New"),
            ("gridGOInSlot", Model("Grid", false)), ("winEvent", wrongWins));
        var fittingSlot = Load<WaterGridChangeInteraction>(("nameOfFittingWaterGrid", "Grid_New"),
            ("gridGOInSlot", Model("Grid", false)), ("winEvent", fittingWins));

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

        supply.slotL.Interact();
        Assert.Equal("Rod_L", player.GetComponentInChildren<PickupRod>().gameObject.name);
        supply.slotR.Interact();
        Assert.False(rightRod.activeSelf);
        Assert.Equal(1, wins.Count);
    }
}
