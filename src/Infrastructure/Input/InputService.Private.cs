/*
 * InputService's state: the config locator, resolved in the constructor, and the player input
 * asset, which is null until assigned.
 */
using Code.Infrastructure.Configs;
using Reflex.Core;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Input
{
    public partial class InputService
    {
        private readonly IConfigLocator _configLocator;
        private InputActionAsset _playerInput;

        public InputService(Container container) => _configLocator = container.Resolve<IConfigLocator>();
    }
}
