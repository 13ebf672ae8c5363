using Alchemy.Inspector;
using Code.Gameplay.Root.Input;
using Reflex.Attributes;
using Reflex.Extensions;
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
