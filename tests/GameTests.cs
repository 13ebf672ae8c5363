/*
 * Checks the game-level wiring. The container must bind a set of factories and providers as single
 * instances, and the player factory must build a player and inject into its components. Map import
 * must turn BSP point entities and invisible walls into their runtime form. Import is driven by
 * hand, using an empty MapBsp and a property dictionary built in the test.
 */
using System.Collections.Generic;
using Code.Game;
using Code.Game.Gameplay.AI.Providers;
using Code.Game.Gameplay.AI.Security.Factory;
using Code.Game.Gameplay.AI.Security.Services;
using Code.Game.Gameplay.Player;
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
using Code.Infrastructure.Configs;
using Code.Infrastructure.Message.Factory;
using Reflex.Attributes;
using TinyGoose.Tremble;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameTests
    {
        [Fact]
        public void PapaInstallerBindingsResolveOnceEach()
        {
            var container = Game.Start();
            // Resolving each type twice must give the same object, so every type in this list is
            // expected to be bound once per container.
            foreach (var type in new[]
                     {
                         typeof(CubeSpawnProvider), typeof(CubeFactory), typeof(DummySecurityFactory), typeof(DummySecurityService),
                         typeof(DummySecurityServiceProvider), typeof(PlayerServiceProvider), typeof(PlayerFactory),
                         typeof(AvailableRoomsProvider), typeof(TaskFactory), typeof(NPCFactory), typeof(RecorderFactory),
                         typeof(LocationHandlerFactory), typeof(AnomalyRouletteFactory), typeof(GiftHandlerFactory), typeof(MessageFactory),
                         typeof(RadioHandlerFactory), typeof(ViolatorFactory), typeof(CarFactory), typeof(GeigerFactory), typeof(ParticleFactory)
                     })
                Assert.Same(container.Resolve(type), container.Resolve(type));
        }

        /// <summary>
        /// This class exists only to show that InjectPlayer fills [Inject] fields on components
        /// added after the player was created.
        /// </summary>
        private class Injected : MonoBehaviour
        {
            [Inject] public IConfigLocator Locator;
        }

        [Fact]
        public void PlayerFactoryCreatesAndInjectsThePlayer()
        {
            var container = Game.Start();
            var factory = container.Resolve<PlayerFactory>();
            var player = Host.Run(factory.CreatePlayer());
            // Instantiating a prefab appends (Clone) to its name.
            Assert.Equal("Player(Clone)", player.name);
            var injected = player.AddComponent<Injected>();
            factory.InjectPlayer(container);
            Assert.Same(container.Resolve<IConfigLocator>(), injected.Locator);

            var movement = player.GetComponent<PlayerMovementController>();
            // This is a unit quaternion, since 0.6² + 0.8² = 1. CurrentRotation must mirror the
            // transform's rotation.
            player.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
            Assert.Equal(player.transform.rotation, movement.CurrentRotation);
            var ignored = new GameObject().AddComponent<Collider>();
            var other = new GameObject().AddComponent<Collider>();
            // Any collider counts as valid until it is added to IgnoredColliders, and the others
            // stay valid.
            Assert.True(movement.IsColliderValidForCollisions(ignored));
            movement.IgnoredColliders.Add(ignored);
            Assert.False(movement.IsColliderValidForCollisions(ignored));
            Assert.True(movement.IsColliderValidForCollisions(other));
        }

        /// <summary>
        /// Makes a GameObject named entity with a PointEntity and runs the preprocessor on an
        /// entity with the given classname and location ids.
        /// </summary>
        private static GameObject Import(string classname, string locationId, string selfLocationId)
        {
            var point = new GameObject("entity");
            point.AddComponent<PointEntity>();
            new LocationSegmentPreProcessor().ProcessPointEntity(new MapBsp(), new BspEntity(new Dictionary<string, string>
                { ["classname"] = classname, ["LocationID"] = locationId, ["SelfLocationID"] = selfLocationId }), point);
            return point;
        }

        [Fact]
        public void PreProcessorTurnsTransitionPointsIntoTheirComponent()
        {
            var point = Import("LocationTransitionPoint", "2", "7");
            var transition = point.GetComponent<LocationTransitionPoint>();
            // LocationID 2 maps to TestOffice. A transition point loses its PointEntity and is
            // renamed after its classname.
            Assert.Equal((LocationIDs.TestOffice, (LocationIDs)7), (transition.locationID, transition.selfLocationID));
            Assert.Null(point.GetComponent<PointEntity>());
            Assert.Equal("LocationTransitionPoint", point.name);

            // Any other classname leaves the object, its name and its PointEntity untouched.
            var other = Import("light", "2", "1");
            Assert.Equal("entity", other.name);
            Assert.NotNull(other.GetComponent<PointEntity>());
            Assert.Null(other.GetComponent<LocationTransitionPoint>());
        }

        [Fact]
        public void InvisibleWallStretchesAndLosesItsCollider()
        {
            var wall = new GameObject("wall");
            wall.AddComponent<MeshCollider>();
            wall.transform.localPosition = new Vector3(3, 1, 0);
            // Import runs in the editor: no frame follows to carry out a deferred destroy.
            wall.AddComponent<InvisibleWall>().OnImportFromMapEntity(new MapBsp(), new BspEntity(new Dictionary<string, string>()));
            // The scale starts at one and the wall becomes 1000 tall. Its y drops from 1 to -499,
            // which is 500 lower, half the new height.
            Assert.Equal(new Vector3(1, 1000, 1), wall.transform.localScale);
            Assert.Equal(new Vector3(3, -499, 0), wall.transform.localPosition);
            Assert.Null(wall.GetComponent<MeshCollider>());
        }
    }
}
