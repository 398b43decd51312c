// Stand-in for Unity's Transform, part of the plain stand-in engine that lets the scripts run
// without Unity: position and rotation relative to the parent (no scale).
using System.Collections.Generic;
using Quaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion localRotation = Quaternion.Identity;
        public Vector3 localPosition;

        public Transform parent { get; private set; }

        internal Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition); }
            set { localPosition = parent == null ? value : Rotate(Quaternion.Inverse(parent.rotation), value - parent.position); }
        }

        /// <summary>
        /// The world rotation in degrees, applied about z, then x, then y, as in Unity.
        /// </summary>
        public Vector3 eulerAngles
        {
            set
            {
                const float radians = (float)System.Math.PI / 180f;
                var world = Quaternion.CreateFromYawPitchRoll(value.y * radians, value.x * radians, value.z * radians);
                localRotation = parent == null ? world : Quaternion.Inverse(parent.rotation) * world;
            }
        }

        /// <summary>
        /// Keeps the world position and rotation, as Unity's SetParent does.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            localRotation = newParent == null ? worldRotation : Quaternion.Inverse(newParent.rotation) * worldRotation;
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return Rotate(rotation, direction);
        }

        static Vector3 Rotate(Quaternion rotation, Vector3 v)
        {
            var rotated = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation);
            return new Vector3(rotated.X, rotated.Y, rotated.Z);
        }
    }
}
