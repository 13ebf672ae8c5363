/*
 * Non-multiple config asset holding the Input System action asset; ConfigReferences points to it
 * through InputServiceConfig.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Input
{
    [CreateAssetMenu(fileName = "InputService", menuName = "Configs/InputService")]
    [Config("Configs/InputService", default)]
    public class InputServiceConfig : ScriptableObject
    {
        public InputActionAsset inputActionAsset;
    }
}
