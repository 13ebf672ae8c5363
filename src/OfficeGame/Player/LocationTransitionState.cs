/*
 * Camera state for CameraMode.LocationTransition, run by CameraStateMachine, which forwards its
 * own Update and LateUpdate to whichever state is current. Entering and exiting defer entirely to
 * BaseCameraState. SetTarget and both per-frame callbacks are empty, so this state stores no
 * target and does not move the camera while active.
 */
using Code.Infrastructure.Camera;
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.OfficeGame.Player
{
    [State(typeof(CameraMode), typeof(CameraStateMachineContext), false, ManualInherit = true)]
    public class LocationTransitionState : BaseCameraState
    {
        public void SetTarget(Transform target)
        {
        }
        
        public override CameraMode MyState => CameraMode.LocationTransition;
        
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
