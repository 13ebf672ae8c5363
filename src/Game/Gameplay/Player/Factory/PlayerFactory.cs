/*
 * Loads the player prefab through the player service provider, instantiates its character prefab
 * and keeps that instance, so CreatePlayer must finish before InjectPlayer runs container
 * injection on it.
 */
using System;
using Code.Game.Gameplay.AI.Providers;
using Code.Game.Gameplay.Player.Providers;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Game.Gameplay.Player.Factory
{
    public partial class PlayerFactory :IDisposable, IPlayerFactory
    {
        public async UniTask<GameObject> CreatePlayer()
        {
            var prefab = await _playerServiceProvider.Prefab();
            return _player = UnityEngine.Object.Instantiate(prefab.CharacterPrefab);
        }

        public void InjectPlayer(Reflex.Core.Container container)
        {
            _player.Inject(container);
        }

        public void Dispose()
        {
        }
    }
}
