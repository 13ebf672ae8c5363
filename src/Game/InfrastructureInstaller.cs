/*
 * Binds the infrastructure services as singletons in the root container, and most factories are
 * handed the container to resolve their own dependencies. Several bindings list more than one
 * contract, so one instance answers all of them; for example, the scene manager serves
 * ISceneLoader, ISceneContainerManager and ICustomSceneManagerInitializer. GameEntryPoint resolves
 * the initializer contracts to load configs before the services are used. The installer is a
 * component so that configReferences can come from the project-scope prefab.
 */
using Code.Infrastructure;
using Code.Infrastructure.App;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Configs;
using Code.Infrastructure.Input;
using Code.Infrastructure.Particles;
using Code.Infrastructure.SceneLoader;
using Code.Infrastructure.UI;
using Code.Infrastructure.Volume;
using UnityEngine;

namespace Code.Game
{
    public class InfrastructureInstaller : MonoBehaviour, Reflex.Core.IInstaller
    {
        /// <summary>
        /// Read when the ConfigLocator factory runs, not when the bindings are added.
        /// </summary>
        public ConfigReferences configReferences;

        public void InstallBindings(Reflex.Core.ContainerBuilder containerBuilder)
        {
            // configs and saved state
            containerBuilder.AddSingleton(_ => new ConfigLocator(configReferences), typeof(IConfigLocator));
            // Needs nothing from the container, so its factory ignores the argument.
            containerBuilder.AddSingleton(_ => new SaveFileService(), typeof(SaveFileService));

            // scenes, UI, camera, input
            containerBuilder.AddSingleton(container => new CustomCustomSceneManager(container),
                typeof(ISceneLoader), typeof(ISceneContainerManager), typeof(ICustomSceneManagerInitializer));
            containerBuilder.AddSingleton(container => new UIFactory(container), typeof(IUIFactory), typeof(IUIFactoryInitializer));
            containerBuilder.AddSingleton(container => new CameraFactory(container), typeof(ICameraFactory));
            // Bound by its concrete type because GameEntryPoint resolves CameraStateMachine
            // directly to hand it the created cameras.
            containerBuilder.AddSingleton(container => new CameraStateMachine(container), typeof(CameraStateMachine));
            containerBuilder.AddSingleton(container => new InputService(container), typeof(IInputService), typeof(IInputServiceInitializer));

            // audio
            containerBuilder.AddSingleton(container => new AudioService(container), typeof(IAudioService), typeof(IAudioServiceInitializer));
            containerBuilder.AddSingleton(container => new AudioFactory(container), typeof(IAudioFactory), typeof(IAudioFactoryInitializer));
            containerBuilder.AddSingleton(container => new AudioSourcePool(container), typeof(IAudioSourcePool), typeof(IAudioSourcePoolInitializer));

            // particles and volumes
            containerBuilder.AddSingleton(container => new ParticleLoader(container), typeof(IParticleLoader), typeof(IParticleLoaderInitializer));
            // One ParticlePoolManager serves both contracts, so ParticleService and ParticleLoader
            // work on the same pools through different interfaces.
            containerBuilder.AddSingleton(_ => new ParticlePoolManager(),
                typeof(IParticlePoolManagerForService), typeof(IParticlePoolManagerForFabric));
            containerBuilder.AddSingleton(container => new ParticleService(container), typeof(IParticleService));
            containerBuilder.AddSingleton(container => new VolumeService(container), typeof(IVolumeService));
            containerBuilder.AddSingleton(container => new VolumeFactory(container), typeof(IVolumeFactory), typeof(IVolumeFactoryInitializer));

            // app
            containerBuilder.AddSingleton(container => new AppStateMachine(container), typeof(AppStateMachine));
        }
    }
}
