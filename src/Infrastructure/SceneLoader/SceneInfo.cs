/*
 * Scene config that may exist in many copies, pairing a SceneId with the Addressables scene asset
 * for it.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.SceneLoader
{
    [CreateAssetMenu(fileName = "SceneInfo", menuName = "Configs/SceneConfig")]
    [Config("Configs/SceneConfig", true)]
    public class SceneInfo : ScriptableObject
    {
        public AssetReference SceneAsset;
        public SceneId SceneId;
    }
}
