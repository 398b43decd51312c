using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slides two door halves apart while the player is inside the trigger and back to their start
/// positions once the player leaves.
/// </summary>
public class DoorSlide : MonoBehaviour
{
    public GameObject doorLeft;
    public GameObject doorRight;
    public Vector3 offset;
    public float timeToMove;
    Vector3 initPosLeft, initPosRight;

    private void Start()
    {
        initPosLeft = doorLeft.transform.position;
        initPosRight = doorRight.transform.position;
        // Normalized so each door moves one unit per second; over timeToMove seconds it travels
        // about timeToMove units, e.g. 2 s gives about 2 units.
        offset = offset.normalized;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StopCoroutine(nameof(Close));
            StartCoroutine(nameof(Open));
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StopCoroutine(nameof(Open));
            StartCoroutine(nameof(Close));
        }
    }

    IEnumerator Open()
    {
        // Starts from the time already spent opening, which at one unit a second is the distance
        // already opened, so a door reopened while closing stops at the same open position.
        float timeMoved = (initPosLeft - doorLeft.transform.position).magnitude;
        while (timeMoved < timeToMove)
        {
            doorLeft.transform.position += offset * Time.deltaTime;
            doorRight.transform.position -= offset * Time.deltaTime;
            timeMoved += Time.smoothDeltaTime;
            yield return null;
        }

    }

    IEnumerator Close()
    {
        float distLeft = 10.0f;   //a arbitraty distance that we will use in the beginning to start the loop
        float distRight = 10.0f;  //a arbitraty distance that we will use in the beginning to start the loop    
        // Distances are measured before each step, which never goes past the start, and the loop
        // ends once either door is within 0.01 of its start.
        while (distLeft >= 0.01f && distRight >= 0.01f)
        {
            distLeft = (initPosLeft - doorLeft.transform.position).magnitude;
            distRight = (initPosRight - doorRight.transform.position).magnitude;

            doorLeft.transform.position -= offset * Mathf.Min(Time.deltaTime, distLeft);
            doorRight.transform.position += offset * Mathf.Min(Time.deltaTime, distRight);
            yield return null;
        }

        // Snap both doors exactly back, removing any leftover step.
        doorLeft.transform.position = initPosLeft;
        doorRight.transform.position = initPosRight;
    }
}
