/*
 * Action ids within the OpenMovement map: Movement is 0 and Interact is 1.
 */
namespace Code.Infrastructure.Input
{
    public enum OpenMovementActions
    {
        Movement = 0,
        Interact = 1,
    }
}
