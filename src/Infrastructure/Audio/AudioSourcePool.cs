/*
 * Keeps one pool of AudioSources per AudioSourceType under a single persistent parent object.
 * LoadConfigs must run first. It loads the prefab and the settings together, creates the parent,
 * then builds a pool per setting with that setting's capacity and prefills FillValue sources.
 * GetSource activates a source before handing it out, and ReleaseSource routes a source back to
 * its type's pool through the prefab's source-to-type map.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Code.Infrastructure.Audio
{
    public partial class AudioSourcePool : IAudioSourcePool, IAudioSourcePoolInitializer, IDisposable
    {
        public async UniTask LoadConfigs()
        {
            var configuration = await UniTask.WhenAll(GetAudioSourcePoolPrefab(), GetAudioSettingsConfig());

            _prefab = configuration.Item1;
            
            var settings = configuration.Item2;

            _parent = await CreateGameObject(SourceParentName);
            // Marked to survive scene loads, so pooled sources outlive the scene that first used
            // them.
            Object.DontDestroyOnLoad(_parent);

            foreach (var sourceSetting in settings)
            {
                _poolsAudioSource.Add(sourceSetting.sourceType, new Pool<AudioSource>(sourceSetting.Capacity));

                for (var i = 0; i < sourceSetting.FillValue; i++)
                {
                    CreateSource(sourceSetting.sourceType);
                }
            }
        }

        public AudioSource GetSource(AudioSourceType sourceType)
        {
            // A type with no loaded setting throws rather than getting a pool created on demand.
            if(!_poolsAudioSource.ContainsKey(sourceType))
                throw new Exception("Hasn't initialized AudioSource with that type yet");

            var source = _poolsAudioSource[sourceType].Get();
            source.gameObject.SetActive(true);
            
            return source;
        }
        
        public void ReleaseSource(AudioSource source)
        {
            if(source == null)
                return;
            
            // The pool is chosen from the prefab's EnumReferences, so the source must be present
            // in that map.
            _poolsAudioSource[_prefab.EnumReferences[source]].Release(source);
        }

        public void Dispose()
        {
            // Освобождаем неиспользованные ресурсы из пулов
            foreach (var pool in _poolsAudioSource.Values)
            {
                // Drains each pool and destroys the sources still held in it; sources handed out
                // and not released are not reached by this loop.
                while (pool.Count > 0)
                {
                    var source = pool.Get();
                    if (source != null && source.gameObject != null)
                    {
                        Object.Destroy(source.gameObject);
                    }
                }
            }
            _poolsAudioSource.Clear();
            // Destroys the shared parent object after the pools are cleared.
            Object.Destroy(_parent);
        }
    }
}
