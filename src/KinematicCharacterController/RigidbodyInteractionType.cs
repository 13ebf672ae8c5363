/*
 * How a motor treats rigidbodies: not at all, kinematically, or as simulated dynamic bodies.
 */
namespace KinematicCharacterController
{
    public enum RigidbodyInteractionType
    {
        None,
        Kinematic,
        SimulatedDynamic,
    }
}
