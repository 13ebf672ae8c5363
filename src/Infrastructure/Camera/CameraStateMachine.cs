/*
 * Camera state machine over CameraMode that shares CameraStateMachineContext with its states. It
 * exposes the created Camera from that context and forwards Update and LateUpdate to the current
 * state, cast to BaseCameraState.
 */
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Code.Infrastructure.StateMachine;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.Camera
{
    [StateMachine(typeof(CameraStateMachineContext), typeof(CameraMode))]
    public class CameraStateMachine : AbstractStateMachine<CameraMode, CameraStateMachineContext>
    {
        /// <summary>
        /// Reads through cameraLoadedData, so it fails until the camera data has been set.
        /// </summary>
        public UnityEngine.Camera Camera => context.cameraLoadedData.Camera;
        
        /// <summary>
        /// A null current state is skipped by the null-conditional call.
        /// </summary>
        public void Update()
        {
            ((BaseCameraState)state.State)?.Update();
        }
        
        public void LateUpdate()
        {
            ((BaseCameraState)state.State)?.LateUpdate();
        }
    }
}
