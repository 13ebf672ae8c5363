/*
 * Reflex installer component for the testing level scene; both InstallBindings and Dispose are
 * empty, so it registers no bindings and holds no resources.
 */
using System;
using Code.Game.Gameplay.Player.Factory;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.TestingLevel
{
    public class TestingLevelSceneInstaller : MonoBehaviour, IInstaller, IDisposable
    {
        public void InstallBindings(ContainerBuilder containerBuilder)
        {
        }

        public void Dispose()
        {
        }
    }
}
