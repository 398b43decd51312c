/*
 * Lets the player swap a crystal between their hands and this slot, and raises winEvent while the
 * slot holds the required crystal. Hand and slot state live in GameObject active flags: a crystal
 * in hand is an active PickupCrystal child of the player, and a crystal in the slot is the
 * matching entry of crystals switched on. crystalInSlot holds the stripped name that links both
 * sides, so taking a crystal back reactivates the player child whose stripped name matches it.
 */
using System.Text.RegularExpressions;
using Player;
using QuadaTix.Framework;
using UnityEngine;
using UnityEngine.Events;

namespace Environment.InteractableObjects.OxygenSupply
{
    public class CrystalGeneratorSlot : InteractionComponent
    {
        [SerializeField] private GameObject[] crystals;
        [SerializeField] private GameObject nameOfCrystalInside;

        /// <summary>
        /// The slot starts filled, and an empty string means empty; values are compared with the
        /// names of the GameObjects in crystals.
        /// </summary>
        public string crystalInSlot = "Kreuz_Blue";
        public bool IsFilled = true;

        [SerializeField] private UnityEvent winEvent;

        public override void Interact()
        {
            // At most one branch runs, so a held crystal with a full slot, or empty hands with an
            // empty slot, change nothing.
            if (HandsAreEmpty() && !SlotIsEmpty())
            {
                TakeSlotCrystalIntoHand();
            }
            else if (SlotIsEmpty() && !HandsAreEmpty())
            {
                PlaceCrystalFromHandInSlot();
            }

            // Runs after every interaction, so winEvent fires again each time the player interacts
            // while the required crystal is placed.
            CheckIfWin();
        }

        private void CheckIfWin()
        {
            if (crystalInSlot == "Gem_Blue")
            {
                winEvent.Invoke();
            }
        }

        bool SlotIsEmpty()
        {
            return string.IsNullOrEmpty(crystalInSlot);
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
            // Includes inactive children, because a placed crystal stays deactivated under the
            // player; names are stripped as on placing, and the first match wins.
            var crystals = MonoSingleton<Config>.Instance.Player.gameObject
                .GetComponentsInChildren<PickupCrystal>(true);
            foreach (var c in crystals)
            {
                if (Regex.Replace(c.gameObject.name.Replace("(Clone)", ""), @"[0-9\-]", string.Empty)
                    == nameOfCrystalInside)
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
            // Strips "(Clone)" and every digit and hyphen, so "Gem_Blue-2(Clone)" becomes
            // "Gem_Blue" and can match a slot model and the win check.
            crystalInSlot = GetNameOfActiveCrystalInPlayersHands();
            crystalInSlot = crystalInSlot.Replace("(Clone)", "");
            crystalInSlot = Regex.Replace(crystalInSlot, @"[0-9\-]", string.Empty);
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
