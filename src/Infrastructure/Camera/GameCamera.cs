/*
 * Camera config asset covering projection type with either orthographic size or field of view,
 * near and far clip planes, post-processing and shadow toggles, clear flags and background color.
 */
using Alchemy.Inspector;
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    [CreateAssetMenu(fileName = "GameCamera", menuName = "Configs/Camera/CameraConfig")]
    [Config("Configs/Camera/CameraConfig", default)]
    public class GameCamera : ScriptableObject
    {
        public bool Orthographic;
        /// <summary>
        /// The inspector shows only the field that matches the chosen projection; the hidden field
        /// keeps its stored value.
        /// </summary>
        [ShowIf("Orthographic")]
        public float OthographicSize;
        [HideIf("Orthographic")]
        public float FieldOfView;
        public float NearClip;
        public float FarClip;
        public bool PostProcessing;
        public bool RenderShadows;
        public CameraClearFlags ClearFlags;
        public Color Color;
    }
}
