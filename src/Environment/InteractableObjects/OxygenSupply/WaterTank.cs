/*
 * Takes pallets from the player's hands when its game event is raised, and treats the tank as
 * solved once the last inserted pallet's name contains "Solution". Inserted pallets are only
 * hidden in hand and never shown again, and each solved check, including reading IsSolved, invokes
 * Response.
 */
using Player;
using RoboRyanTron.Unite2017.Events;
using QuadaTix.Framework;
using UnityEngine;
using UnityEngine.Events;

namespace Environment.InteractableObjects.OxygenSupply
{
    public class WaterTank : GameEventListener
    {
        [SerializeField] private string rightPallet;
        string lastPallet;
        bool m_isSolved;

        [SerializeField] private UnityEvent winEnvent;

        public bool IsSolved
        {
            // Reading the property re-runs the check, so each read while solved invokes Response
            // again.
            get { return CheckifSolved(); }
            private set { m_isSolved = value; }
        }

        public bool CheckifSolved()
        {
            // Only the latest pallet counts, so inserting another pallet after a solution pallet
            // makes the tank unsolved again.
            m_isSolved = lastPallet != null && lastPallet.Contains("Solution");

            if (m_isSolved)
            {
                Debug.Log("Water tank solved");
                Response.Invoke();
            }

            return m_isSolved;
        }

        public override void OnEventRaised(string eName)
        {
            Debug.Log("interact with water tank");
            // With empty hands the event does nothing; no pallet is ever taken back out.
            if (!HandsAreEmpty())
            {
                InsertPalett();
            }
        }

        private void InsertPalett()
        {
            lastPallet = GetNameOfActivePaletInPlayersHands();
            SetPaletInHandActiveState(false);
            CheckifSolved();
        }
        
        bool HandsAreEmpty()
        {
            return string.IsNullOrEmpty(GetNameOfActivePaletInPlayersHands());
        }

        private string GetNameOfActivePaletInPlayersHands()
        {
            if (MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupPalet>() != null)
            {
                return MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupPalet>()
                    .gameObject.name;
            }
            return "";
        }

        private void SetPaletInHandActiveState(bool isActive)
        {
            MonoSingleton<Config>.Instance.Player.gameObject.GetComponentInChildren<PickupPalet>().gameObject
                .SetActive(isActive);
        }
    }
}
