/*
 * Progress stages of a movement sweep, from the initial pass to a blocking crease or corner.
 */
namespace KinematicCharacterController
{
    public enum MovementSweepState
    {
        Initial,
        AfterFirstHit,
        FoundBlockingCrease,
        FoundBlockingCorner,
    }
}
