/*
 * Empty MonoBehaviour with no fields or callbacks, so attaching it to a scene object has no
 * runtime effect.
 */
using Code.Game.Gameplay.Player;
using Code.Infrastructure.Configs;
using Code.Infrastructure.SceneLoader;
using Code.Infrastructure.UI;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    public class PlayerLocationChecker : MonoBehaviour
    {
    }
}
