/*
 * Holds one rod placed from the player's hands and tells oxygenSupply to re-check its solution
 * after each interaction. Any rod can be placed, but IsSolved is true only while the placed rod's
 * name equals NameOfFittingRod. The slot shows a single rod model whichever rod was placed, and it
 * remembers the held rod's name so that taking the rod out reactivates that same child of the
 * player.
 */
using Player;
using QuadaTix.Framework;
using UnityEngine;

namespace Environment.InteractableObjects.OxygenSupply
{
    public class OxygenSupplySlot : InteractionComponent
    {
        [SerializeField] private GameObject rod;
        [SerializeField] string NameOfFittingRod;
        public global::OxygenSupply oxygenSupply;

        /// <summary>
        /// Null until the first placement and empty after removal; both count as an empty slot.
        /// </summary>
        string rodInSlot;

        public bool IsSolved;

        public override void Interact()
        {
            if (HandsAreEmpty() && !SlotIsEmpty())
            {
                TakeSlotRodIntoHand();
            }
            else if (SlotIsEmpty() && !HandsAreEmpty())
            {
                PlaceRodFromHandInSlot();
            }

            // Runs on every interaction, so oxygenSupply sees IsSolved after the slot's state has
            // changed.
            CheckIfSolved();
        }

        bool SlotIsEmpty()
        {
            return string.IsNullOrEmpty(rodInSlot);
        }

        private void CheckIfSolved()
        {
            oxygenSupply.CheckSolution();
        }

        void TakeSlotRodIntoHand()
        {
            ActivateRodInHandWithName(rodInSlot);
            rodInSlot = "";
            IsSolved = false;
            SetRodInSlotIsActive(false);
        }

        private void ActivateRodInHandWithName(string rodName)
        {
            var rods = MonoSingleton<Config>.Instance.Player.gameObject.GetComponentsInChildren<PickupRod>(true);
            foreach (var c in rods)
            {
                if (c.gameObject.name == rodName)
                {
                    c.gameObject.SetActive(true);
                    return;
                }
            }
        }

        bool HandsAreEmpty()
        {
            return string.IsNullOrEmpty(GetNameOfActiveRodInPlayersHands());
        }

        bool RodFitsSlot(string carryingRodName)
        {
            if (NameOfFittingRod == carryingRodName)
                return true;
            else
                return false;
        }

        void PlaceRodFromHandInSlot()
        {
            // The name is read before the held rod is deactivated below, because
            // GetComponentInChildren without includeInactive finds only active rods.
            rodInSlot = GetNameOfActiveRodInPlayersHands();
            if (RodFitsSlot(GetNameOfActiveRodInPlayersHands()))
            {
                IsSolved = true;
            }
            else
            {
                IsSolved = false;
            }

            SetRodInHandActiveState(false);
            SetRodInSlotIsActive(true);
        }

        private void SetRodInSlotIsActive(bool isActive)
        {
            // One shared model stands for any placed rod, so a wrong rod looks the same as the
            // fitting one.
            rod.SetActive(isActive);
        }

        private void SetRodInHandActiveState(bool isActive)
        {
            MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupRod>().gameObject
                .SetActive(isActive);
        }

        private string GetNameOfActiveRodInPlayersHands()
        {
            if (MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupRod>() != null)
            {
                return MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupRod>()
                    .gameObject.name;
            }
            return "";
        }
    }
}
