/*
 * Supplies a mover's target position and rotation for each step through out parameters, so C#
 * requires both to be assigned before returning.
 */
using UnityEngine;

namespace KinematicCharacterController
{
    /// <summary>
    /// This interface is implemented to supply movement input to KinematicCharacterMotors (through the PhysicsMover component)
    /// </summary>
    public interface IMoverController
    {
        void UpdateMovement(out Vector3 goalPosition, out Quaternion goalRotation, float deltaTime);
    }
}
