/*
 * Camera state for CameraMode.None; both per-frame callbacks are empty and entry and exit come
 * unchanged from BaseCameraState, so the camera is left untouched.
 */
using Code.Infrastructure.Generators;

namespace Code.Infrastructure.Camera.CameraStates
{
    [State(typeof(CameraMode), typeof(CameraStateMachineContext), false, ManualInherit = true)]
    public class NoneCameraState : BaseCameraState
    {
        public override CameraMode MyState => CameraMode.None;

        public override void Update()
        {
        }

        public override void LateUpdate()
        {
        }
    }
}
