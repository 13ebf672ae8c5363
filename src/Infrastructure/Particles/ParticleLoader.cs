/*
 * Supplies the ParticleInfo list, either from saved state on disk or from labelled config assets,
 * then creates and removes particle pools one partition at a time. _assetReferenceDictionary
 * records which particle ids already have pools. Because of that record, loading a partition twice
 * builds no second pool, and releasing skips ids that were never loaded. Dispose releases only the
 * Persistent partition.
 */
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Infrastructure.Particles
{
    public partial class ParticleLoader: IParticleLoader, IParticleLoaderInitializer, IDisposable
    {
        public async UniTask LoadConfigs()
        {
            var dataExists = await _fileManager.Exists(ParticleState.FullPath);
            if (dataExists)
            {
                await LoadParticlesFromStorage(System.Threading.CancellationToken.None);
            }
            else
                ParticleInfos = await _configLocator.TryGetManyConfigAssetReferences<ParticleInfo>().LoadManyAssetsWithLabel<ParticleInfo>();
        }
        
        public async UniTask LoadParticleSystems(ParticlePartition partition)
        {
            // For example, infos with ids 1 and 2 in partition A, where id 1 is already recorded,
            // leave only id 2 to load. ToDictionary throws if two unloaded infos share an id.
            var unloadedEffects = ParticleInfos
                .Where(effectInfo => effectInfo.particlePartition == partition && !_assetReferenceDictionary.ContainsKey(effectInfo.particleId))
                .ToDictionary(effectInfo => effectInfo.particleId);

            foreach (var asset in unloadedEffects)
            {
                // Prefabs load one at a time, and each pool is built from the prefab's
                // ParticleSystem component.
                var prefab = await asset.Value.particleSystem.LoadAsset<GameObject>();
                _assetReferenceDictionary[asset.Key] = new AsyncOperationHandle<GameObject>();
                _particlePoolManager.CreatePoolOfParticles(asset.Value, prefab.GetComponent<ParticleSystem>());
            }
        }

        public void ReleaseParticles(ParticlePartition partition)
        {
            foreach (var asset in ParticleInfos.Where(info => info.particlePartition == partition && _assetReferenceDictionary.ContainsKey(info.particleId)))
            {
                // The pool for this partition and id is cleared and removed before the id is
                // dropped from the record, so a later load of the partition builds it again.
                _particlePoolManager.DeletePoolOfParticles(partition, asset.particleId);
                _assetReferenceDictionary.Remove(asset.particleId);
            }
        }

        public void Dispose() => ReleaseParticles(ParticlePartition.Persistent);
    }
}
