/*
 * AudioSourcePool's state: a pool of sources per AudioSourceType, the source prefab, the per-type
 * settings and a parent object. CreateSource reads the prefab, the settings, the parent and its
 * type's pool, so GetAudioSourcePoolPrefab and GetAudioSettingsConfig must have finished, and
 * _prefab, _parent and that pool must be set, before any source is made. SourceParent also needs
 * _parent, and AudioService reads it for played sources. Pool only stores what it is given and
 * never creates items itself.
 */
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public partial class AudioSourcePool
    {
        private const string SourceParentName = "AudioSources";

        private readonly IConfigLocator _configLocator;
        /// <summary>
        /// CreateSource indexes this map, so a missing type throws KeyNotFoundException; each
        /// type's pool must be added first.
        /// </summary>
        private readonly Dictionary<AudioSourceType, Pool<AudioSource>> _poolsAudioSource = new();
        private IList<AudioSourceSettings> _settings;
        private AudioSourcePoolPrefab _prefab;
        private GameObject _parent;

        public AudioSourcePool(Container container) => _configLocator = container.Resolve<IConfigLocator>();

        /// <summary>The object the pooled sources are created under.</summary>
        public Transform SourceParent => _parent.transform;

        private async UniTask<AudioSourcePoolPrefab> GetAudioSourcePoolPrefab()
        {
            var config = await _configLocator.TryGetConfigAssetReference<AudioSourcePrefab>().LoadAsset<AudioSourcePrefab>();
            var prefab = await config.sourcePrefab.LoadAsset<GameObject>();
            return new AudioSourcePoolPrefab { Source = prefab.GetComponent<AudioSource>() };
        }

        /// <summary>
        /// Besides returning the list, this stores it in _settings, which CreateSource reads.
        /// </summary>
        private async UniTask<IList<AudioSourceSettings>> GetAudioSettingsConfig() =>
            _settings = await _configLocator.TryGetManyConfigAssetReferences<AudioSourceSettings>()
                .LoadManyAssetsWithLabel<AudioSourceSettings>();

        private UniTask<GameObject> CreateGameObject(string name) => UniTask.FromResult(new GameObject(name));

        /// <summary>A pooled source from the prefab under the parent, with its type's spatial blend.</summary>
        private void CreateSource(AudioSourceType sourceType)
        {
            var source = Object.Instantiate(_prefab.Source, _parent.transform);
            // First throws when no settings entry has this source type.
            source.spatialBlend = _settings.First(setting => setting.sourceType == sourceType).spatialBlend;
            source.gameObject.SetActive(false);
            _prefab.EnumReferences[source] = sourceType;
            _poolsAudioSource[sourceType].Release(source);
        }

        private class AudioSourcePoolPrefab
        {
            public AudioSource Source;
            /// <summary>Each created source and the type it was made for.</summary>
            public readonly Dictionary<AudioSource, AudioSourceType> EnumReferences = new();
        }
    }

    /// <summary>A stack of ready objects: Get takes the last released one.</summary>
    public class Pool<T>
    {
        private readonly Stack<T> _items;

        /// <summary>
        /// The capacity only presizes the stack; it does not limit how many items can be released
        /// into it.
        /// </summary>
        public Pool(int capacity) => _items = new Stack<T>(capacity);

        public int Count => _items.Count;
        /// <summary>
        /// Pop throws InvalidOperationException on an empty stack, so Count must be above zero
        /// before Get.
        /// </summary>
        public T Get() => _items.Pop();
        public void Release(T item) => _items.Push(item);
    }
}
