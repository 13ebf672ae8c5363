/*
 * CameraFactory's dependencies, fixed in the constructor: a GameCameraLoader over the config
 * locator, and the scene container manager.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.SceneLoader;
using Reflex.Core;

namespace Code.Infrastructure.Camera
{
    public partial class CameraFactory
    {
        private readonly GameCameraLoader _gameCameraLoader;
        private readonly ISceneContainerManager _sceneContainerManager;

        public CameraFactory(Container container)
        {
            _gameCameraLoader = new GameCameraLoader(container.Resolve<IConfigLocator>());
            _sceneContainerManager = container.Resolve<ISceneContainerManager>();
        }
    }
}
