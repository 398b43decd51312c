/*
 * Lets the player put a water grid from their hands into this slot or take it back, and raises
 * winEvent when the placed grid is the fitting one. Whether the slot is occupied is read two ways:
 * taking a grid out checks whether gridGOInSlot is active, while placing one checks GridInSlot.
 * IsSolved is set on placement and is not reset when the grid is removed, so the check also
 * requires the grid model to be active.
 */
using Player;
using QuadaTix.Framework;
using UnityEngine;
using UnityEngine.Events;

namespace Environment.InteractableObjects.OxygenSupply
{
    public class WaterGridChangeInteraction : InteractionComponent
    {
        [SerializeField] private string nameOfFittingWaterGrid;
        /// <summary>
        /// Name of the held grid when placed; null at start and empty after removal.
        /// </summary>
        string GridInSlot;

        [SerializeField] private GameObject gridGOInSlot;
        public bool IsSolved;

        [SerializeField] private UnityEvent winEvent;

        public override void Interact()
        {
            Debug.Log("Interacting with Grid slot");
            // Uses the model's active flag rather than GridInSlot, so a slot whose model starts
            // active can be emptied before any grid was placed; the name passed on is then null,
            // and no grid appears in hand.
            if (HandsAreEmpty() && gridGOInSlot.activeSelf)
            {
                TakeSlotGridIntoHand();
            }
            else if (SlotIsEmpty() && !HandsAreEmpty())
            {
                PlaceGridFromHandInSlot();
            }

            CheckIfSolved();
        }

        bool SlotIsEmpty()
        {
            return string.IsNullOrEmpty(GridInSlot);
        }

        private void CheckIfSolved()
        {
            // Fires on every interaction while the grid model is active and the placed grid fits.
            if (gridGOInSlot.activeSelf && IsSolved)
            {
                winEvent.Invoke();
                
                Debug.Log("waterGrid solved");
            }
        }

        void TakeSlotGridIntoHand()
        {
            ActivateGridInHandWithName(GridInSlot);
            GridInSlot = "";
            SetGridInSlotIsActive(false);
        }

        private void ActivateGridInHandWithName(string gridName)
        {
            var waterGrids = MonoSingleton<Config>.Instance.Player.gameObject
                .GetComponentsInChildren<PickupWaterGrid>(true);
            foreach (var g in waterGrids)
            {
                if (g.gameObject.name == gridName)
                {
                    g.gameObject.SetActive(true);
                    return;
                }
            }
        }

        bool HandsAreEmpty()
        {
            return string.IsNullOrEmpty(GetNameOfActiveGridInPlayersHands());
        }

        bool GridFitsSlot(string carryingGridName)
        {
            if (nameOfFittingWaterGrid == carryingGridName)
                return true;
            else
                return false;
        }

        void PlaceGridFromHandInSlot()
        {
            // Read while the held grid is still active; it is hidden only afterwards, because the
            // lookup skips inactive objects.
            GridInSlot = GetNameOfActiveGridInPlayersHands();
            if (GridFitsSlot(GetNameOfActiveGridInPlayersHands()))
            {
                IsSolved = true;
            }
            else
            {
                IsSolved = false;
            }

            SetGridInHandActiveState(false);
            SetGridInSlotIsActive(true);
        }

        private void SetGridInSlotIsActive(bool isActive)
        {
            gridGOInSlot.SetActive(isActive);
        }

        private void SetGridInHandActiveState(bool isActive)
        {
            // Hides the held grid rather than destroying it, so ActivateGridInHandWithName can
            // find it again among inactive children.
            MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupWaterGrid>().gameObject
                .SetActive(isActive);
        }

        private string GetNameOfActiveGridInPlayersHands()
        {
            if (MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupWaterGrid>() != null)
            {
                return MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupWaterGrid>()
                    .gameObject.name;
            }
            return "";
        }
    }
}
