/*
 * Exchanges a crystal between the player's hands and this slot, then lets crystalSmeltery check
 * whether to spawn. Presence is tracked through active flags: a held crystal is an active
 * PickupCrystal child of the player, and a placed one is the entry in crystals whose name equals
 * crystalInSlot. Unlike CrystalGeneratorSlot, names are stored exactly as the held object is
 * named, so a clone suffix stays part of crystalInSlot.
 */
using Player;
using QuadaTix.Framework;
using UnityEngine;

namespace Environment.InteractableObjects.OxygenSupply
{
    public class CrystalSmelterySlot : InteractionComponent
    {
        [SerializeField] private GameObject[] crystals;
        [SerializeField] private GameObject nameOfCrystalInside;

        public CrystalSmeltery crystalSmeltery;

        /// <summary>
        /// Null or empty means the slot is empty; the full object name is kept, so the matching
        /// model in crystals must carry that same name.
        /// </summary>
        public string crystalInSlot;
        public bool IsFilled;

        public override void Interact()
        {
            Debug.Log(HandsAreEmpty());

            if (HandsAreEmpty() && !SlotIsEmpty())
            {
                TakeSlotCrystalIntoHand();
            }
            else if (SlotIsEmpty() && !HandsAreEmpty())
            {
                PlaceCrystalFromHandInSlot();
            }

            // Called after every interaction, even when neither branch ran.
            CheckIfSpawnable();
        }

        bool SlotIsEmpty()
        {
            return string.IsNullOrEmpty(crystalInSlot);
        }

        private void CheckIfSpawnable()
        {
            crystalSmeltery.checkSpawn();
        }

        void TakeSlotCrystalIntoHand()
        {
            ActivateCrystalInHandWithName(crystalInSlot);
            SetCrystalInSlotIsActive(false, crystalInSlot);
            crystalInSlot = "";
            IsFilled = false;
        }

        private void ActivateCrystalInHandWithName(string nameOfCrystalInside)
        {
            var crystals = MonoSingleton<Config>.Instance.Player.gameObject
                .GetComponentsInChildren<PickupCrystal>(true);
            foreach (var c in crystals)
            {
                // Exact name comparison; if no child of the player has that name, no crystal
                // returns to the hand, but the caller still clears the slot.
                if (c.gameObject.name == nameOfCrystalInside)
                {
                    c.gameObject.SetActive(true);
                    return;
                }
            }
        }

        bool HandsAreEmpty()
        {
            return string.IsNullOrEmpty(GetNameOfActiveCrystalInPlayersHands());
        }

        void PlaceCrystalFromHandInSlot()
        {
            crystalInSlot = GetNameOfActiveCrystalInPlayersHands();
            Debug.Log(crystalInSlot);
            SetCrystalInHandActiveState(false);
            SetCrystalInSlotIsActive(true, crystalInSlot);
            IsFilled = true;
        }

        private void SetCrystalInSlotIsActive(bool isActive, string name)
        {
            foreach (var c in crystals)
            {
                if (name == c.name)
                {
                    c.SetActive(isActive);
                }
            }
        }

        private void SetCrystalInHandActiveState(bool isActive)
        {
            // Deactivates the first active PickupCrystal found; it is only called after a held
            // crystal was found by the same lookup.
            MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupCrystal>().gameObject
                .SetActive(isActive);
        }

        private string GetNameOfActiveCrystalInPlayersHands()
        {
            if (MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupCrystal>() != null)
            {
                return MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupCrystal>()
                    .gameObject.name;
            }
            return "";
        }
    }
}
