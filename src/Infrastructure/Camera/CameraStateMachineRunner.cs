/*
 * Holds the camera state machine, passed in through SetStateMachine, on a MonoBehaviour.
 * CameraFactory calls SetStateMachine right after adding the component.
 */
using Alchemy.Inspector;
using Reflex.Attributes;
using Reflex.Injectors;
using TinyGoose.Tremble;
using UnityEngine;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Camera
{
    public partial class CameraStateMachineRunner: MonoBehaviour
    {
        public void SetStateMachine(CameraStateMachine cameraStateMachine) => _cameraStateMachine = cameraStateMachine;
    }
}
