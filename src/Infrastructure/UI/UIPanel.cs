/*
 * Base MonoBehaviour for UI panels. Subclasses implement cancellable Open and Close, and Dispose
 * destroys the panel's GameObject.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.UI
{
    public abstract class UIPanel : MonoBehaviour, IDisposable
    {
        public UIPanelType PanelType { get; set; }
        public abstract UniTask Open(CancellationToken cts = default);
        public abstract UniTask Close(CancellationToken cts = default);
        public void Dispose() => Destroy(gameObject);
    }
}
