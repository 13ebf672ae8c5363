/*
 * Camera state IDs; each camera state class returns one of these from MyState.
 */
namespace Code.Infrastructure.Camera
{
    public enum CameraMode
    {
        None,
        OpenMovement,
        LocationTransition,
    }
}
