/*
 * Serializable base for a loadable sound asset; each subclass implements an async Load and a
 * matching Unload.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    [System.Serializable]
    public abstract class AudioReference
    {
        public abstract UniTask Load();
        public abstract void Unload();
    }
}
