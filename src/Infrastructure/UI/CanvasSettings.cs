/*
 * Single canvas config holding render mode, sort order, scaler mode with a reference resolution
 * split into X and Y, and the plane distance Unity applies when the canvas renders through a
 * camera, and the UI root prefab that carries the canvas.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

namespace Code.Infrastructure.UI
{
    [CreateAssetMenu(fileName = "CanvasSettings", menuName = "Configs/UI/CanvasSettings")]
    [Config("Configs/UI/CanvasSettings", default)]
    public class CanvasSettings : ScriptableObject
    {
        public RenderMode RenderMode;
        public int OrderInLayer;
        public CanvasScaler.ScaleMode ScaleMode;
        public int ReferenceResolutionX;
        public int ReferenceResolutionY;
        public float PlaneDistance;
        public GameObject UIRootPrefab;
    }
}
