using System;
using UnityEngine;

/// <summary>
/// Game-wide events; whoever changes gravity invokes OnGravityChanged with the new value.
/// </summary>
public class Events
{
    public Action<Vector3> OnGravityChanged;
}
