/*
 * On Awake, places a copy of every critical room at a randomly chosen entry of validRoomPositions.
 * Each chosen position is removed from that list, so no two rooms share a position.
 */
using System.Collections.Generic;
using QuadaTix.Framework;
using UnityEngine;
using Random = UnityEngine.Random;



public class RoomGenerator : MonoSingleton<RoomGenerator>
{
    [SerializeField]
    List<GameObject> criticalRooms;
    [SerializeField]
    List<GameObject> bonusRooms;
    [SerializeField]
    List<GameObject> validRoomPositions;

    protected override void Awake()
    {
        base.Awake();
        GenerateRooms();
    }

    void Start()
    {
    }

    void Update()
    {

    }

    void GenerateRooms()
    {
        // Because each room uses up one position, this check guarantees that Random.Range below
        // always gets a non-empty range.
        if (criticalRooms.Count > validRoomPositions.Count)
        {
            Debug.LogWarning("Not enough Room-Positions for at least the critical Path! Aborting...");
            return;
        }


        foreach (GameObject room in criticalRooms)
        {
            GameObject tmpRoom = Instantiate(room);
            // The integer overload excludes its maximum, so with three positions left the index is
            // 0, 1 or 2.
            var randomPos = Random.Range(0, validRoomPositions.Count);
            Debug.Log(randomPos);
            tmpRoom.transform.position = validRoomPositions[randomPos].transform.position;
            validRoomPositions.Remove(validRoomPositions[randomPos]);
        }
    }
}
