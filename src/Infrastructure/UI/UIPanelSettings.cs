/*
 * Panel config that may exist in many copies, pairing a UIPanelType with the Addressables prefab
 * for it.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.UI
{
    [CreateAssetMenu(fileName = "UIPanelSettings", menuName = "Configs/UI/UIPanelSettings")]
    [Config("Configs/UI/UIPanelSettings", true)]
    public class UIPanelSettings : ScriptableObject
    {
        public AssetReference Prefab;
        public UIPanelType UIPanelType;
    }
}
