/*
 * Bundles app-level services that Reflex fills through [Inject] property injection, plus the
 * owning AppStateMachine, so states reach scene loading, UI, camera, audio, input, volume and
 * particles through one object.
 */
using Reflex.Attributes;

namespace Code.Infrastructure.App
{
    public class AppStateMachineContext
    {
        [Inject] public SceneLoader.ISceneContainerManager SceneContainerManager { get; set; }
        [Inject] public SceneLoader.ISceneLoader SceneLoader { get; set; }

        [Inject] public UI.IUIFactory UIFactory { get; set; }
        [Inject] public Camera.CameraStateMachine Camera { get; set; }
        [Inject] public Camera.ICameraFactory CameraFactory { get; set; }
        [Inject] public Audio.IAudioService AudioService { get; set; }
        [Inject] public Audio.IAudioFactory AudioFactory { get; set; }
        [Inject] public Input.IInputService InputService { get; set; }
        [Inject] public Volume.IVolumeService VolumeService { get; set; }

        [Inject] public Particles.IParticleLoader ParticleLoader { get; set; }

        /// <summary>
        /// Not marked [Inject], so it stays null until code sets it.
        /// </summary>
        public AppStateMachine StateMachine { get; set; }
    }
}
