/*
 * Shared data for camera states: an injected input service and, once the camera is created, that
 * Camera wrapped in CameraLoadedData.
 */
using Code.Infrastructure.Input;
using Reflex.Attributes;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.Camera
{
    public class CameraStateMachineContext
    {
        [Inject]
        public IInputService InputService;

        public CameraLoadedData cameraLoadedData;
        
        public class CameraLoadedData
        {
            public UnityEngine.Camera Camera;            
            public UnityEngine.Camera FreeLook;
            public UnityEngine.Camera FollowUp;
            public UnityEngine.Camera ThirdPerson;
        }

    }
}
