/*
 * Holds the tuning values and callback surface that a KinematicCharacterMotor calls into for a
 * character driven by player or AI inputs. The motor invokes the ICharacterController methods
 * during its own update. In this part of the partial class only collision filtering has a body.
 * Settings are grouped into inspector tabs for stable ground, air, jumping and misc.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alchemy.Inspector;
using UnityEngine;
using KinematicCharacterController;
using Unity.VisualScripting;

namespace Code.Game.Gameplay.Player
{
    public partial class PlayerMovementController : MonoBehaviour, ICharacterController
    {
        /// <summary>
        /// CurrentRotation reads this motor's transform, so it must be assigned before that
        /// property is used.
        /// </summary>
        public KinematicCharacterMotor Motor;

        [DoNotSerialize] public bool Freeze;
        
        #region Stable Movement

        [TabGroup("Stable Movement")]
        public float MaxStableMoveSpeed = 10f;
        [TabGroup("Stable Movement")]
        public float StableMovementSharpness = 15f;
        [TabGroup("Stable Movement")]
        public float OrientationSharpness = 10f;
        [TabGroup("Stable Movement")]
        public OrientationMethod OrientationMethod = OrientationMethod.TowardsCamera;
        
        #endregion
        
        #region Air Movement
        
        [TabGroup("Air Movement")] 
        public float MaxAirMoveSpeed = 10f;
        [TabGroup("Air Movement")]
        public float AirAccelerationSpeed = 5f;
        [TabGroup("Air Movement")]
        public float Drag = 0.1f;

        #endregion
        
        #region Jumping
        
        [TabGroup("Jumping")]
        public BonusOrientationMethod BonusOrientationMethod = BonusOrientationMethod.None;
        [TabGroup("Jumping")]
        public float BonusOrientationSharpness = 10f;
        [TabGroup("Jumping")]
        public float BonusOrientationGravitySharpness = 0f;
        /// <summary>
        /// Acceleration vector applied as gravity; the default points straight down along negative
        /// Y with magnitude 30.
        /// </summary>
        [TabGroup("Jumping")]
        public Vector3 Gravity = new Vector3(0, -30f, 0);
        
        #endregion

        #region Misc

        /// <summary>
        /// Colliders listed here are reported as not valid for collisions by
        /// IsColliderValidForCollisions.
        /// </summary>
        [TabGroup("Misc")]
        public List<Collider> IgnoredColliders = new();

        #endregion

        // current
        public Vector3 CurrentVelocity => currentVelocity;
        /// <summary>
        /// Read from the motor's transform on each access, so it reflects the transform at the
        /// moment of reading rather than a cached value.
        /// </summary>
        public Quaternion CurrentRotation => Motor.transform.rotation;

        // next input
        public void SetInputs(ref PlayerCharacterInputs inputs) { }

        public void SetInputs(ref AICharacterInputs inputs) { }

        public void BeforeCharacterUpdate(float deltaTime) { }

        public void UpdateRotation(ref Quaternion currentRotation, float deltaTime) { }

        public void UpdateVelocity(ref Vector3 currentVelocity, float deltaTime) { }

        public void AfterCharacterUpdate(float deltaTime) { }

        public void PostGroundingUpdate(float deltaTime) { }

        /// <summary>
        /// An empty list makes every collider valid without scanning; otherwise only colliders
        /// absent from the list pass. Example: with one ignored trigger, that trigger gives false
        /// and every other collider gives true.
        /// </summary>
        public bool IsColliderValidForCollisions(Collider coll) {
            return IgnoredColliders.Count == 0 || !IgnoredColliders.Contains(coll);
        }

        public void OnGroundHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport) { }

        public void OnMovementHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport) { }

        public void AddVelocity(Vector3 velocity) { }

        public void ProcessHitStabilityReport(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, Vector3 atCharacterPosition, Quaternion atCharacterRotation, ref HitStabilityReport hitStabilityReport) { }

        protected void OnLanded() { }

        protected void OnLeaveStableGround() { }

        public void OnDiscreteCollisionDetected(Collider hitCollider) { }
    }
}
