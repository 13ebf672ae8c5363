/*
 * Loads the InputServiceConfig, builds its own InputActionAsset from it, and resolves maps and
 * actions by the names of enum values. LoadConfigs must finish before any other call, since every
 * other method reads _playerInput. Maps are found by ActionMappings names. Actions are always
 * found by OpenMovementActions names, whichever map is chosen.
 */
using System;
using UnityEngine.InputSystem;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Input
{
    public partial class InputService : IInputService, IInputServiceInitializer
    {
        public async UniTask LoadConfigs()
        {
            var config = await _configLocator.TryGetConfigAssetReference<InputServiceConfig>().LoadAsset<InputServiceConfig>();
            // Round-tripping through JSON creates a separate InputActionAsset, so enabling maps or
            // adding handlers here leaves the config's asset untouched.
            _playerInput = InputActionAsset.FromJson(config.inputActionAsset.ToJson());
        }

        public void EnableMap(ActionMappings actionMap)
        {
            // The map name is the enum value's name, so the enum and the map names in the asset
            // must match exactly.
            _playerInput.FindActionMap(actionMap.ToString()).Enable();
        }

        public void DisableMap(ActionMappings actionMap)
        {
            _playerInput.FindActionMap(actionMap.ToString()).Disable();
        }

        public void BindActionPerformed(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            // The ints are cast to enums only to get names: mapId 0 selects the map named like
            // ActionMappings value 0. A name that is not found gives null from FindActionMap or
            // FindAction, and the chained call then throws.
            _playerInput.FindActionMap(((ActionMappings)mapId).ToString())
                .FindAction(((OpenMovementActions)actionId).ToString()).performed += action;
        }

        public void BindActionCancelled(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            _playerInput.FindActionMap(((ActionMappings)mapId).ToString())
                .FindAction(((OpenMovementActions)actionId).ToString()).canceled += action;
        }

        /// <summary>
        /// Removal needs the same delegate instance that was bound; a separate lambda with the same
        /// body stays subscribed.
        /// </summary>
        public void UnbindActionPerformed(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            _playerInput.FindActionMap(((ActionMappings)mapId).ToString())
                .FindAction(((OpenMovementActions)actionId).ToString()).performed -= action;
        }

        public void UnbindActionCancelled(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            _playerInput.FindActionMap(((ActionMappings)mapId).ToString())
                .FindAction(((OpenMovementActions)actionId).ToString()).canceled -= action;
        }
    }
}
