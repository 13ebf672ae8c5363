/*
 * Forwards Unity's per-frame calls to the camera state machine, skipping them while none is set.
 */
namespace Code.Infrastructure.Camera
{
    public partial class CameraStateMachineRunner
    {
        private CameraStateMachine _cameraStateMachine;

        private void Update() => _cameraStateMachine?.Update();

        private void LateUpdate() => _cameraStateMachine?.LateUpdate();
    }
}
