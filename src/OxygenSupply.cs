/*
 * Acts as a puzzle made of two oxygen slots. When CheckSolution is called, it invokes winEvent.
 */
using UnityEngine;
using QuadaTix.Framework;
using RoboRyanTron.Unite2017.Events;
using Environment.InteractableObjects;
using Environment.InteractableObjects.OxygenSupply;
using UnityEngine.Events;

public class OxygenSupply : MonoBehaviour
{
    public OxygenSupplySlot slotR;
    public OxygenSupplySlot slotL;
    public UnityEvent winEvent;

    public GameEvent OxygenSupplySolvedEvent;

    private void OnEnable()
    {
    }

    /// <summary>
    /// Both slots must report solved. If either slot is still unsolved, the call does nothing, so
    /// it can be made after every slot change.
    /// </summary>
    public void CheckSolution()
    {
        if (slotL.IsSolved && slotR.IsSolved)
        {
            ProcessWin();
        }

    }

    void ProcessWin()
    {
        Debug.Log("Win");
        winEvent.Invoke();
    }
}
