/*
 * Camera state machine over CameraMode that shares CameraStateMachineContext with its states. It
 * exposes the created Camera from that context and forwards Update and LateUpdate to the current
 * state, cast to BaseCameraState.
 */
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Code.Infrastructure.StateMachine;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.Camera
{
    [Generators.StateMachine(typeof(CameraStateMachineContext), typeof(CameraMode))]
    public class CameraStateMachine : AbstractStateMachine<CameraMode, CameraStateMachineContext>
    {
        /// <summary>
        /// Reads through cameraLoadedData, so it fails until the camera data has been set.
        /// </summary>
        public UnityEngine.Camera Camera => StateMachineContext.cameraLoadedData.Camera;

        public CameraStateMachine(Container container) : base(container)
        {
        }

        public void SetCameraLoadedData(CameraStateMachineContext.CameraLoadedData cameraLoadedData) =>
            StateMachineContext.cameraLoadedData = cameraLoadedData;
        
        /// <summary>
        /// A null current state is skipped by the null-conditional call.
        /// </summary>
        public void Update()
        {
            ((BaseCameraState)CurrentBaseState)?.Update();
        }
        
        public void LateUpdate()
        {
            ((BaseCameraState)CurrentBaseState)?.LateUpdate();
        }
    }
}
