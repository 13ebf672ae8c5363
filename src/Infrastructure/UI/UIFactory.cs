/*
 * Creates the UI root from CanvasSettings, keeps its Canvas as both the main and the gameplay
 * canvas, and instantiates panel prefabs looked up by panel type. LoadConfigs must run first. It
 * loads the settings at the CanvasSetup address, spawns the root, restores saved state when
 * present and reopens each panel type in _opened. Dispose destroys the root, disposes tracked
 * panels and releases the settings handle.
 */
using System;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEditor;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using Object = UnityEngine.Object;

namespace Code.Infrastructure.UI
{
    public partial class UIFactory : IDisposable, IUIFactory, IUIFactoryInitializer
    {
        public Canvas GameplayCanvas { get; private set; }
        public Canvas Canvas => _canvas;

        public void SetCanvas(Canvas canvas)
        {
            _canvas = canvas;
            // The render mode is set on the UI root's own Canvas, not on the canvas passed in.
            _uiRoot.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        }
        public void SetCanvasCamera(UnityEngine.Camera camera) =>
            _uiRoot.GetComponent<Canvas>().worldCamera = camera;
        
        public async UniTask<UIPanel> LoadPanel(UIPanelType panelType, bool gameplayCanvas, Transform parent = null)
        {
            // Each call loads the whole labelled set of panel settings before picking an entry,
            // and First throws if no settings match panelType.
            var panels = await _configLocator.TryGetManyConfigAssetReferences<UIPanelSettings>().LoadManyAssetsWithLabel<UIPanelSettings>();
            var prefab = await panels.First(settings => settings.UIPanelType == panelType).Prefab.LoadAsset<GameObject>();
            // An explicit parent wins; otherwise gameplayCanvas picks GameplayCanvas or Canvas.
            // GetComponent yields null if the prefab has no UIPanel.
            return Object.Instantiate(prefab, parent == null
                ? gameplayCanvas
                    ? GameplayCanvas.transform
                    : Canvas.transform
                : parent).GetComponent<UIPanel>();
        }
        
        public async UniTask LoadConfigs()
        {
            _canvasSettingsHandle = Addressables.LoadAssetAsync<CanvasSettings>("CanvasSetup");
            var canvasSettings = await _canvasSettingsHandle.ToUniTask();
            _uiRoot = Object.Instantiate(canvasSettings.UIRootPrefab);
            _canvas = _uiRoot.GetComponent<Canvas>();
            // GameplayCanvas starts as the root's Canvas, and SetCanvas later replaces only
            // Canvas.
            GameplayCanvas = _canvas;

            if (await _saveFileService.Exists<UIFactoryState>(UIFactoryState.DefaultPath))
                await LoadDataFromStorage(CancellationToken.None);
            
            // Reopened panels are awaited one at a time and all go to the gameplay canvas.
            foreach (var panelType in _opened)
                await LoadPanel(panelType, true);
        }

        public void Dispose()
        {
            if (_uiRoot)
                Object.Destroy(_uiRoot.gameObject);
            foreach (var panel in _panels.Values)
                panel.Dispose();
            _canvas = null;
            _uiRoot = null;
            // IsValid skips Release when the handle was never set, as when LoadConfigs never ran.
            if (_canvasSettingsHandle.IsValid())
                _canvasSettingsHandle.Release();
        }
    }
}
