/*
 * Loads the three game cameras into a new camera state machine context, and can host a given state
 * machine on a fresh GameObject registered in the Testing scene's container.
 * CreateCameraStateMachine awaits each camera load in turn, so the loads never overlap.
 */
using System;
using Code.Infrastructure.SceneLoader;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    public partial class CameraFactory: IDisposable, ICameraFactory
    {
        public async UniTask<CameraStateMachineContext.CameraLoadedData> CreateCameraStateMachine()
        {
            
            var loadedData = new CameraStateMachineContext.CameraLoadedData();
            
            loadedData.FreeLook = await _gameCameraLoader.LoadGameCamera(GameCameraType.FreeLook);
            loadedData.FollowUp = await _gameCameraLoader.LoadGameCamera(GameCameraType.FollowUp);
            loadedData.ThirdPerson = await _gameCameraLoader.LoadGameCamera(GameCameraType.ThirdPerson);
            // The free-look camera is the one the machine renders through until a state picks another.
            loadedData.Camera = loadedData.FreeLook;

            return loadedData;
        }

        public void CreateCameraStateMachineRunner(CameraStateMachine cameraStateMachine)
        {
            var cameraStateMachineRunner = new GameObject();
            // The runner receives the machine before its GameObject is handed to the container.
            cameraStateMachineRunner.AddComponent<CameraStateMachineRunner>().SetStateMachine(cameraStateMachine);

            // Registration goes to the Testing scene's container only, so that scene must already
            // have an entry in ScenesContainers.
            _sceneContainerManager.ScenesContainers[SceneId.Testing].AddSingleton(cameraStateMachineRunner,
                null);
        }

        public void Dispose()
        {
        }
    }
    
}
