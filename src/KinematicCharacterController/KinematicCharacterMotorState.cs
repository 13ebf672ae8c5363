/*
 * Serializable snapshot of a character motor: pose, base velocity, the must-unground flag and its
 * time, grounding results, and any attached rigidbody with its velocity.
 */
using System;
using UnityEngine;

namespace KinematicCharacterController
{
    [Serializable]
    public struct KinematicCharacterMotorState
    {
        public Vector3 Position;
        public Quaternion Rotation;
        public Vector3 BaseVelocity;
        public bool MustUnground;
        public float MustUngroundTime;
        public bool LastMovementIterationFoundAnyGround;
        public CharacterTransientGroundingReport GroundingStatus;
        public Rigidbody AttachedRigidbody;
        public Vector3 AttachedRigidbodyVelocity;
    }
}
