/*
 * Setup for the UI factory: load configs, assign the canvas and assign its camera.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.UI
{
    public interface IUIFactoryInitializer
    {
        public UniTask LoadConfigs();
        public void SetCanvas(Canvas canvas);
        public void SetCanvasCamera(UnityEngine.Camera camera);
    }
}
