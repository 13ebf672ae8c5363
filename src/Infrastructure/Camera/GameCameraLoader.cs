/*
 * Builds a camera object of a given GameCameraType from the GameCamera config: projection, field
 * of view or orthographic size, clip planes, clear flags and background colour.
 */
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    public enum GameCameraType
    {
        FreeLook,
        FollowUp,
        ThirdPerson
    }

    public class GameCameraLoader
    {
        private readonly IConfigLocator _configLocator;

        public GameCameraLoader(IConfigLocator configLocator) => _configLocator = configLocator;

        public async UniTask<UnityEngine.Camera> LoadGameCamera(GameCameraType cameraType)
        {
            var config = await _configLocator.TryGetConfigAssetReference<GameCamera>().LoadAsset<GameCamera>();
            var camera = new GameObject(cameraType.ToString()).AddComponent<UnityEngine.Camera>();
            camera.orthographic = config.Orthographic;
            if (config.Orthographic)
                camera.orthographicSize = config.OthographicSize;
            else
                camera.fieldOfView = config.FieldOfView;
            camera.nearClipPlane = config.NearClip;
            camera.farClipPlane = config.FarClip;
            camera.clearFlags = config.ClearFlags;
            camera.backgroundColor = config.Color;
            return camera;
        }
    }
}
