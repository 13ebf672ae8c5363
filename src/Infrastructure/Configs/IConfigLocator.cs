/*
 * Looks up where a config type lives: one AssetReference for a single config, or a string for a
 * multiple one.
 */
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Configs
{
    public interface IConfigLocator
    {
        AssetReference TryGetConfigAssetReference<T>();
        string TryGetManyConfigAssetReferences<T>();
    }

}
