/*
 * Registers the game's providers and factories as singletons in a Reflex container builder. Each
 * registration supplies a factory lambda. Constructors that need other services receive the
 * resolving container itself, while the rest take no arguments. Most entries pass an explicit
 * contract type, but the cube spawn provider and dummy security factory are registered without one
 * and fall under the builder's default contracts.
 */
using Code.Game.Gameplay.AI.Providers;
using Code.Game.Gameplay.AI.Security.Factory;
using Code.Game.Gameplay.AI.Security.Services;
using Code.Game.Gameplay.Player.Factory;
using Code.Game.Gameplay.Player.Providers;
using Code.Game.OfficeGame.Factory;
using Code.Game.OfficeGame.Location;
using Code.Game.OfficeGame.Location.Rules.Factory;
using Code.Game.OfficeGame.NPC.Factory;
using Code.Game.OfficeGame.NPC.Random;
using Code.Game.OfficeGame.Task.Survive.Car;
using Code.Game.OfficeGame.Task.Survive.Geiger;
using Code.Game.OfficeGame.Task.Survive.Gift;
using Code.Game.OfficeGame.Task.Survive.Particles;
using Code.Game.OfficeGame.Task.Survive.Radio;
using Code.Game.OfficeGame.Task.Survive.Recorder.Factory;
using Code.Game.OfficeGame.Task.Survive.Violator;
using Code.Game.OfficeGame.Task.WorkTask.Factory;
using Code.Infrastructure.Available_Rooms.Provider;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Message.Factory;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Game
{
    /// <summary>
    /// Implements Reflex's IInstaller as a MonoBehaviour, so the builder is configured from a
    /// component instance.
    /// </summary>
    public class PapaInstaller : MonoBehaviour, Reflex.Core.IInstaller
    {
        public void InstallBindings(Reflex.Core.ContainerBuilder containerBuilder)
        {
            // providers and factories
            containerBuilder.AddSingleton(_ => new CubeSpawnProvider());
            containerBuilder.AddSingleton(_ => new CubeFactory(), typeof(CubeFactory));
            
            // Registered without an explicit contract type, unlike the entries that follow.
            containerBuilder.AddSingleton(_ => new DummySecurityFactory());
            // The lambda hands the resolving container to the constructor, so this service depends
            // on that container and not on a fixed set of arguments.
            containerBuilder.AddSingleton(container => new DummySecurityService(container), typeof(DummySecurityService));
            
            containerBuilder.AddSingleton(_ => new DummySecurityServiceProvider(), typeof(DummySecurityServiceProvider));
            
            containerBuilder.AddSingleton(_ => new PlayerServiceProvider(), typeof(PlayerServiceProvider));
            
            // PlayerFactory also receives the container. Its CreatePlayer uses a player service
            // provider, and one is registered just above.
            containerBuilder.AddSingleton(container => new PlayerFactory(container), typeof(PlayerFactory));
            
            containerBuilder.AddSingleton(_ => new AvailableRoomsProvider(), typeof(AvailableRoomsProvider));
            
            containerBuilder.AddSingleton(_ => new TaskFactory(), typeof(TaskFactory));
            
            containerBuilder.AddSingleton(_ => new NPCFactory(), typeof(NPCFactory));
            
            containerBuilder.AddSingleton(container => new RecorderFactory(container), typeof(RecorderFactory));

            // Both location handler and anomaly roulette factories are built with the container
            // passed through.
            containerBuilder.AddSingleton(container => new LocationHandlerFactory(container), typeof(LocationHandlerFactory));
            containerBuilder.AddSingleton(container => new AnomalyRouletteFactory(container), typeof(AnomalyRouletteFactory));

            containerBuilder.AddSingleton(_ => new GiftHandlerFactory(), typeof(GiftHandlerFactory));
            containerBuilder.AddSingleton(_ => new MessageFactory(), typeof(MessageFactory));

            containerBuilder.AddSingleton(_ => new RadioHandlerFactory(), typeof(RadioHandlerFactory));
            containerBuilder.AddSingleton(_ => new ViolatorFactory(), typeof(ViolatorFactory));
            containerBuilder.AddSingleton(_ => new CarFactory(), typeof(CarFactory));
            containerBuilder.AddSingleton(_ => new GeigerFactory(), typeof(GeigerFactory));
            containerBuilder.AddSingleton(_ => new ParticleFactory(), typeof(ParticleFactory));
            
            // Logs only that registrations were added to the builder; InstallBindings itself never
            // invokes any of the factory lambdas above.
            Debug.Log("👋 PapaInstaller: ALL BINDINGS DONE (global container)");
        }
    }
}
