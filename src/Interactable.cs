/*
 * Makes an object interactable for InteractDetection; Interact does nothing.
 */
using UnityEngine;
using Player;
	
public class Interactable : MonoBehaviour, Interaction
{
    public void Interact()
    {
    }
}
