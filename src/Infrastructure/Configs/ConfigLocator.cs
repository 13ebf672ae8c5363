/*
 * Looks up a config's asset reference, or the label shared by many config assets, using the
 * friendly name of the config type as the key.
 */
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Configs
{
    public partial class ConfigLocator : IConfigLocator
    {
        public AssetReference TryGetConfigAssetReference<T>()
        {
            // When the lookup table is null, the ?. operator yields null instead of throwing.
            return _configAssetReferences?[typeof(T).GetFriendlyName()];
        }

        public string TryGetManyConfigAssetReferences<T>()
        {
            return _manyConfigLabels?[typeof(T).GetFriendlyName()];
        }
    }
}
