/*
 * Loads the PlayerFactorySettings config and the player prefab its Player reference names.
 */
using Code.Game.Gameplay.Player.Factory;
using Code.Infrastructure;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;

namespace Code.Game.Gameplay.Player.Providers
{
    public class PlayerServiceProvider
    {
        /// <summary>
        /// Set by attribute injection, so this stays null and Prefab cannot run until the provider
        /// has been injected.
        /// </summary>
        [Inject] private IConfigLocator _configLocator;

        public async UniTask<(PlayerFactorySettings Settings, GameObject CharacterPrefab)> Prefab()
        {
            // The settings load first because the prefab's reference is read from them, so the two
            // loads run one after the other.
            var settings = await _configLocator.TryGetConfigAssetReference<PlayerFactorySettings>().LoadAsset<PlayerFactorySettings>();
            return (settings, await settings.Player.LoadAsset<GameObject>());
        }
    }
}
