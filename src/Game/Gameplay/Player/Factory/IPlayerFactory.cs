/*
 * Contract for building the player: CreatePlayer produces the player GameObject asynchronously,
 * and InjectPlayer receives the Reflex Container to use for the player.
 */
using KinematicCharacterController;
using UnityEngine;
using Code.Infrastructure.Configs;
using Reflex.Core;
using Code.Game.Gameplay.Player.Factory;
using Cysharp.Threading.Tasks;
using Alchemy.Inspector;
using Code.Game.OfficeGame.Entities;
using UnityEngine.AddressableAssets;

namespace Code.Game.Gameplay.Player.Factory
{
    public interface IPlayerFactory
    {
        UniTask<GameObject> CreatePlayer();
        void InjectPlayer(Container container);
    }
}
