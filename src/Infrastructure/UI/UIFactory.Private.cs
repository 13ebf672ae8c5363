/*
 * Holds UIFactory's private state: services resolved from the container, created panels keyed by
 * type, the open panel types, and the UI root, canvas and canvas-settings handle.
 * LoadDataFromStorage replaces the open list with the one in the saved UIFactoryState.
 */
using System.Collections.Generic;
using System.Threading;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Infrastructure.UI
{
    public partial class UIFactory
    {
        private readonly IConfigLocator _configLocator;
        private readonly SaveFileService _saveFileService;
        private readonly Dictionary<UIPanelType, UIPanel> _panels = new();
        /// <summary>
        /// Not readonly, because LoadDataFromStorage swaps in the saved list.
        /// </summary>
        private List<UIPanelType> _opened = new();
        private GameObject _uiRoot;
        private Canvas _canvas;
        private AsyncOperationHandle<CanvasSettings> _canvasSettingsHandle;

        public UIFactory(Container container)
        {
            _configLocator = container.Resolve<IConfigLocator>();
            _saveFileService = container.Resolve<SaveFileService>();
        }

        private async UniTask LoadDataFromStorage(CancellationToken token) =>
            _opened = (await _saveFileService.Load<UIFactoryState>(UIFactoryState.DefaultPath, token)).Opened;
    }
}
