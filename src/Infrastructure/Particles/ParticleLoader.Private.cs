/*
 * ParticleLoader's state: the config locator, the pool manager under its fabric-side contract (the
 * same instance ParticleService holds), the save-file reader, and asset load handles by id.
 * LoadParticlesFromStorage replaces ParticleInfos with the saved list.
 */
using System.Collections.Generic;
using System.Threading;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Infrastructure.Particles
{
    public partial class ParticleLoader
    {
        private readonly IConfigLocator _configLocator;
        private readonly IParticlePoolManagerForFabric _particlePoolManager;
        private readonly SaveFileService _fileManager;
        private readonly Dictionary<int, AsyncOperationHandle<GameObject>> _assetReferenceDictionary = new();

        public IList<ParticleInfo> ParticleInfos { get; private set; }

        public ParticleLoader(Container container)
        {
            _configLocator = container.Resolve<IConfigLocator>();
            _particlePoolManager = container.Resolve<IParticlePoolManagerForFabric>();
            _fileManager = container.Resolve<SaveFileService>();
        }

        /// <summary>
        /// Reads ParticleState.json from the persistent data path; a cancelled token or a missing
        /// file makes the task fail.
        /// </summary>
        private async UniTask LoadParticlesFromStorage(CancellationToken token) =>
            ParticleInfos = (await _fileManager.Load<ParticleState>(ParticleState.FullPath, token)).ParticleInfos;
    }
}
