/*
 * Builds the camera asynchronously and returns its CameraLoadedData for the camera state machine
 * context.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    public interface ICameraFactory
    {
        public UniTask<CameraStateMachineContext.CameraLoadedData> CreateCameraStateMachine();
    }
}
