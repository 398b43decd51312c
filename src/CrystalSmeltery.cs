/*
 * Combines two crystals into a new one. Each of the two slot components reports whether it is
 * filled and which crystal name it holds, and checkSpawn is called to test the pair. When both
 * slots are filled, the two names are matched against a fixed table of ten unordered pairs. Each
 * pair creates one copy of its own entry in crystalPrefabs at the spawnpoint. Every spawned copy
 * gets a number from a counter shared by all pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using QuadaTix.Framework;
using Environment.InteractableObjects.OxygenSupply;

public class CrystalSmeltery : MonoBehaviour
{
    public CrystalSmelterySlot slotR;
    public CrystalSmelterySlot slotL;
    public GameObject spawnpoint;
    public List<GameObject> crystalPrefabs;
    /// <summary>
    /// Counts crystals spawned by this smeltery over its lifetime and is never reset, so spawned
    /// names stay distinct across different pairs.
    /// </summary>
    int spawnCounter;
    public bool spawnpoint_occupied = false;

    private void OnEnable()
    {
    }

    /// <summary>
    /// Does nothing unless both slots are filled. Each test checks either slot, so the left/right
    /// order of a pair does not matter. Pairs of the same crystal (for example Cube+Cube) and
    /// unknown names fall through every branch and spawn nothing.
    /// </summary>
    public void checkSpawn()
    {
        Debug.Log("Check Spawn");
        if (slotL.IsFilled && slotR.IsFilled)
        {
            Debug.Log("Slots Full");
            //Sphere + (Pyramid/Cube/Diamond/Sticks) 
            if (slotL.crystalInSlot == "Sphere" || slotR.crystalInSlot == "Sphere")
            {
                if (slotL.crystalInSlot == "Pyramid" || slotR.crystalInSlot == "Pyramid")
                {
                    Debug.Log("Spawning weird red sphere");
                    // The ten pairs use prefab indices 0 to 9 once each, so crystalPrefabs needs
                    // at least ten entries, or a List index exception is thrown for the higher
                    // indices.
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[1]);
                    // Instantiate names the copy after the prefab plus "(Clone)", and the counter
                    // value is appended after it. The first spawn gets suffix 0, and the counter
                    // then moves on to 1.
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    // The copy keeps the prefab's active state, so this makes sure a prefab stored
                    // inactive still appears.
                    spawnedCrystal.SetActive(true);
                }
                else if (slotL.crystalInSlot == "Cube" || slotR.crystalInSlot == "Cube")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[6]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
                else if (slotL.crystalInSlot == "Diamond" || slotR.crystalInSlot == "Diamond")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[5]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
                else if (slotL.crystalInSlot == "Sticks" || slotR.crystalInSlot == "Sticks")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[2]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
            }
            //Pyramid + (Cube/Diamond/Sticks) 
            else if (slotL.crystalInSlot == "Pyramid" || slotR.crystalInSlot == "Pyramid")
            {
                if (slotL.crystalInSlot == "Cube" || slotR.crystalInSlot == "Cube")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[8]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
                else if (slotL.crystalInSlot == "Diamond" || slotR.crystalInSlot == "Diamond")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[0]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
                else if (slotL.crystalInSlot == "Sticks" || slotR.crystalInSlot == "Sticks")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[7]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
            }
            //Cube + (Diamond/Sticks)  
            else if (slotL.crystalInSlot == "Cube" || slotR.crystalInSlot == "Cube")
            {
                if (slotL.crystalInSlot == "Diamond" || slotR.crystalInSlot == "Diamond")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[3]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
                else if (slotL.crystalInSlot == "Sticks" || slotR.crystalInSlot == "Sticks")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[4]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
            }
            //Diamond + Sticks
            else if (slotL.crystalInSlot == "Diamond" || slotR.crystalInSlot == "Diamond")
            {
                if (slotL.crystalInSlot == "Sticks" || slotR.crystalInSlot == "Sticks")
                {
                    GameObject spawnedCrystal = Instantiate(crystalPrefabs[9]);
                    spawnedCrystal.name = string.Format("{0}{1}", spawnedCrystal.name, spawnCounter++);
                    spawnedCrystal.transform.position = spawnpoint.transform.position;
                    spawnedCrystal.SetActive(true);
                }
            }

        }

    }

    void ProcessWin()
    {
        Debug.Log("Win");
    }
}
