/*
 * Record of a hit against a rigidbody: point, effective normal, hit velocity and whether the hit
 * was stable.
 */
using UnityEngine;

namespace KinematicCharacterController
{
    public struct RigidbodyProjectionHit
    {
        public Rigidbody Rigidbody;
        public Vector3 HitPoint;
        public Vector3 EffectiveHitNormal;
        public Vector3 HitVelocity;
        public bool StableOnHit;
    }
}
