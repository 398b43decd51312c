/*
 * Loads a RoomGenerator with critical rooms and valid positions and checks where the clone of each
 * room lands.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomGeneratorTests : SceneTest
{
    [Fact]
    public void EachCriticalRoomStandsAtItsOwnValidPositionOrNoneIsPlaced()
    {
        var rooms = new List<GameObject>();
        var positions = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            rooms.Add(Model("Room" + i, true));
            positions.Add(Model("Position" + i, true));
            // Positions sit 10 apart on x (0, 10, ..., 50), so the six placed rooms must cover six
            // distinct x values, one room per position.
            positions[i].transform.position = new Vector3(10 * i, 0, 0);
        }
        var valid = positions.Select(p => p.transform.position).ToList();

        Load<RoomGenerator>(("criticalRooms", rooms), ("validRoomPositions", positions.ToList()));
        var placed = rooms.Select(r => GameObject.Find(r.name + "(Clone)").transform.position).ToList();
        Assert.All(placed, position => Assert.Contains(position, valid));
        Assert.Equal(6, placed.Select(position => position.x).Distinct().Count());

        // Two rooms with one position cannot all be placed, and the test expects no Bridge clone
        // at all.
        Load<RoomGenerator>(("criticalRooms", new List<GameObject> { Model("Bridge", true), Model("Dock", true) }),
            ("validRoomPositions", positions.Take(1).ToList()));
        Assert.Null(GameObject.Find("Bridge(Clone)"));
    }
}
