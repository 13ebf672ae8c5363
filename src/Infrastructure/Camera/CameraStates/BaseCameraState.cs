/*
 * Base of the camera states: a state over CameraMode sharing CameraStateMachineContext, with the
 * per-frame Update and LateUpdate that CameraStateMachine forwards to the current state.
 */
using Code.Infrastructure.StateMachine;

namespace Code.Infrastructure.Camera.CameraStates
{
    public abstract class BaseCameraState : BaseState<CameraMode, CameraStateMachineContext>
    {
        public abstract void Update();
        public abstract void LateUpdate();
    }
}
