/*
 * PlayerFactory's constructor resolves the PlayerServiceProvider from the container and keeps only
 * that provider. GameObjectInjection lets a spawned object's behaviours be filled from a container
 * in one call, the same loop Host.Boot runs over the project scope.
 */
using Code.Game.Gameplay.Player.Providers;
using Reflex.Core;
using Reflex.Injectors;
using UnityEngine;

namespace Code.Game.Gameplay.Player.Factory
{
    public partial class PlayerFactory
    {
        private readonly PlayerServiceProvider _playerServiceProvider;
        private GameObject _player;

        public PlayerFactory(Container container) =>
            _playerServiceProvider = container.Resolve<PlayerServiceProvider>();
    }

    public static class GameObjectInjection
    {
        /// <summary>Fills the [Inject] members of every MonoBehaviour on the object from the container.</summary>
        public static void Inject(this GameObject gameObject, Container container)
        {
            // GetComponents reads only this object's own components, so behaviours on child
            // objects are not injected.
            foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>())
                AttributeInjector.Inject(behaviour, container);
        }
    }
}
