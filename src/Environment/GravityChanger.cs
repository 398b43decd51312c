/*
 * Sets Physics.gravity from one of two sources: while the config's UseConfigGravity flag is on,
 * Update copies the configured vector every frame; otherwise only values passed through the
 * OnGravityChanged event change it.
 */
using QuadaTix.Framework;
using UnityEngine;

namespace Environment
{
    public class GravityChanger : MonoBehaviour
    {
        private void OnEnable()
        {
            Singleton<Events>.Instance.OnGravityChanged += ChangeGravity;
        }

        void Update()
        {
            if (MonoSingleton<Config>.Instance.UseConfigGravity)
            {
                Vector3 gravityValue = MonoSingleton<Config>.Instance.Gravity;
                Physics.gravity = gravityValue;
                ChangeGravity(gravityValue);
            }
        }

        private void ChangeGravity(Vector3 gravityValue)
        {
            // When the flag is on, an event value is still applied below, but Update overwrites it
            // with the configured vector on the next frame.
            if (MonoSingleton<Config>.Instance.UseConfigGravity)
            {
                Debug.LogWarning("Uses Gravity from config, uncheck config: use Config gravity");
            }

            // Writes only when the new value differs from the current physics gravity.
            if (gravityValue != Physics.gravity)
                Physics.gravity = gravityValue;
        }
    }
}
