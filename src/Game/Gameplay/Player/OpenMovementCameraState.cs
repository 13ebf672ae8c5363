/*
 * Camera state for CameraMode.OpenMovement, whose Update and LateUpdate are called by
 * CameraStateMachine while it is the current state. Entry and exit only defer to BaseCameraState.
 * SetTarget and both frame callbacks are empty, so the state records no target and moves nothing.
 */
using Code.Infrastructure.Camera;
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Game.Gameplay.Player
{
    [State(typeof(CameraMode), typeof(CameraStateMachineContext), false, ManualInherit = true)]
    public class OpenMovementCameraState : BaseCameraState
    {
        public void SetTarget(Transform target)
        {
        }
        
        public override CameraMode MyState => CameraMode.OpenMovement;
        
        public override UniTask EnterState()
        {
            return base.EnterState();
        }

        public override UniTask ExitState()
        {
            return base.ExitState();
        }

        public override void Update()
        {
        }

        public override void LateUpdate()
        {
        }

    }
}
