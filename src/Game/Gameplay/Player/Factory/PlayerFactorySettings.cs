/*
 * Config asset, created from the Configs/Gameplay/PlayerFactory menu, that holds an Addressables
 * reference named Player; ConfigReferences points to it through its PlayerFactorySettings field.
 */
using Code.Infrastructure.Configs;
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Game.Gameplay.Player.Factory
{
    [CreateAssetMenu(fileName = "PlayerFactorySettings", menuName = "Configs/Gameplay/PlayerFactory")]
    [Config("Configs/Gameplay/PlayerFactory", default)]
    public class PlayerFactorySettings : ScriptableObject
    {
        public AssetReference Player;
    }
}
