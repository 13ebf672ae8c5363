/*
 * Defines enums that choose how a character orients, and the per-frame player input bundle of
 * forward and right axis values plus the camera rotation.
 */
using UnityEngine;
using KinematicCharacterController;


namespace Code.Game.Gameplay.Player
{
    public enum BonusOrientationMethod
    {
        None,
        TowardsGravity,
        TowardsGroundSlopeAndGravity,
    }

    public enum OrientationMethod
    {
        TowardsCamera,
        TowardsMovement,
    }
    
    public struct PlayerCharacterInputs
    {
        public float MoveAxisForward;
        public float MoveAxisRight;
        public Quaternion CameraRotation;
    }
}
