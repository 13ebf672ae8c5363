/*
 * Callbacks driven by the motor during its update. Rotation and velocity are changed in place
 * through ref parameters, with hooks before the update, after grounding and after the update. The
 * remaining methods filter which colliders take part in collisions and report ground, movement and
 * discrete collision hits.
 */
using UnityEngine;

namespace KinematicCharacterController
{
    /// <summary>
    /// Handles all Character related phases, called by the Character Motor during its Update phases. 
    /// You can implement this interface in your own classes to fully customize a character's general behaviour and state, without having to create a whole character class.
    /// </summary>
    public interface ICharacterController
    {
        void UpdateRotation(ref Quaternion currentRotation, float deltaTime);
        void UpdateVelocity(ref Vector3 currentVelocity, float deltaTime);
        void BeforeCharacterUpdate(float deltaTime);
        void PostGroundingUpdate(float deltaTime);
        void AfterCharacterUpdate(float deltaTime);
        bool IsColliderValidForCollisions(Collider coll);
        void OnGroundHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport);
        void OnMovementHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport);
        /// <summary>
        /// The stability report is passed by ref, so the controller can overwrite the motor's
        /// verdict for that hit.
        /// </summary>
        void ProcessHitStabilityReport(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, Vector3 atCharacterPosition, Quaternion atCharacterRotation, ref HitStabilityReport hitStabilityReport);
        void OnDiscreteCollisionDetected(Collider hitCollider);
    }
}
