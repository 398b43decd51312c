/*
 * Scene-wide singleton holding tuning values, read through Config.Instance, such as the
 * interaction ray length.
 */
using QuadaTix.Framework;
using UnityEngine;

public class Config : MonoSingleton<Config>
{
    public bool UseConfigGravity = false;
    public Vector3 Gravity = Vector3.down;
    public float InteractionDistance;
    public GameObject Player;
    public Vector3 CarryOffset;
}
