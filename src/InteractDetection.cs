/*
 * Each frame, a forward ray is cast from this object to find the nearest object carrying a
 * Player.Interaction component within Config's InteractionDistance. On a Fire1 press, that
 * component's Interact is called.
 */
using System.Linq;
using QuadaTix.Framework;
using UnityEngine;

public class InteractDetection : MonoBehaviour
{
    void Update()
    {
        
        var interactObject = FindInteractObject();

        if (interactObject != null)
        {
            ShowInteractionText(interactObject);
        }

        if (Input.GetButtonDown("Fire1"))
        {
            Interact();
        }
    }

    private void ShowInteractionText(GameObject interactObject)
    {
        var objectName = interactObject.name;
    }

    private void Interact()
    {
        // The ray is cast again rather than reusing Update's result, so the target is the one hit
        // at the moment the button is pressed.
        var interactObject = FindInteractObject();

        if (interactObject != null && interactObject.GetComponent<Player.Interaction>() != null)
        {
            interactObject.GetComponent<Player.Interaction>().Interact();
        }
    }

    private GameObject FindInteractObject()
    {
        // RaycastAll returns hits in no guaranteed order, so they are sorted to return the closest
        // usable hit.
        foreach (var hit in Physics.RaycastAll(transform.position, transform.TransformDirection(Vector3.forward), Config.Instance.InteractionDistance).OrderBy(h => h.distance))
        {
            // Hits without the component are skipped rather than ending the search, so a closer
            // non-interactive collider does not block a farther interactable one.
            var interactable = hit.collider.gameObject?.GetComponent<Player.Interaction>();

            if (interactable != null)
            {
                return hit.collider.gameObject;
            }
        }
        return null;
    }
}
