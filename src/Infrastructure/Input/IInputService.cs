/*
 * Input contract in which whole action maps are switched on and off by ActionMappings, while
 * callbacks attach to single actions by integer map and action ids. For example, map 1 with action
 * 1 is OpenMovement's Interact. Unbinding takes the same delegate that was bound.
 */
using System;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Input
{
    public interface IInputService
    {
        void EnableMap(ActionMappings actionMap);
        void DisableMap(ActionMappings actionMap);
        void BindActionPerformed(int mapId, int actionId, Action<InputAction.CallbackContext> action);
        void BindActionCancelled(int mapId, int actionId, Action<InputAction.CallbackContext> action);
        void UnbindActionPerformed(int mapId, int actionId, Action<InputAction.CallbackContext> action);
        void UnbindActionCancelled(int mapId, int actionId, Action<InputAction.CallbackContext> action);
    }
}
