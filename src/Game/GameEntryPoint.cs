/*
 * Starts the game once the project scope is injected (Unity calls Start): runs every initializer,
 * creates the cameras into the camera state machine's context and enters AppStates.Testing.
 * Started completes when all of that is done, or fails with what failed.
 */
using Code.Infrastructure.App;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Input;
using Code.Infrastructure.Particles;
using Code.Infrastructure.SceneLoader;
using Code.Infrastructure.UI;
using Code.Infrastructure.Volume;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using Reflex.Core;
using UnityEngine;

namespace Code.Game
{
    public class GameEntryPoint : MonoBehaviour
    {
        [Inject] private Container _container;

        public UniTask Started { get; private set; }

        private void Start() => Started = Initialize();

        private async UniTask Initialize()
        {
            await _container.Resolve<IInputServiceInitializer>().LoadConfigs();
            await _container.Resolve<ICustomSceneManagerInitializer>().LoadConfigs();
            await _container.Resolve<IAudioSourcePoolInitializer>().LoadConfigs();
            await _container.Resolve<IAudioFactoryInitializer>().LoadConfigs();
            await _container.Resolve<IParticleLoaderInitializer>().LoadConfigs();
            await _container.Resolve<IUIFactoryInitializer>().LoadConfigs();
            await _container.Resolve<IVolumeFactoryInitializer>().LoadConfigs();
            await _container.Resolve<IAudioServiceInitializer>().LoadMixerAsset();

            var cameras = await _container.Resolve<ICameraFactory>().CreateCameraStateMachine();
            _container.Resolve<CameraStateMachine>().SetCameraLoadedData(cameras);

            await _container.Resolve<AppStateMachine>().SwitchState(AppStates.Testing);
        }
    }
}
