/*
 * Loads a UI panel by type onto either the gameplay canvas or the other canvas, optionally under a
 * given parent.
 */
using Code.Game.Gameplay.Player.Factory;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.UI
{
    public interface IUIFactory
    {
        public Canvas GameplayCanvas { get; }
        public Canvas Canvas { get; }
        UniTask<UIPanel> LoadPanel(UIPanelType panelType, bool gameplayCanvas, Transform parent = null);
    }
}
