/*
 * Tests the particle stack: the loader that builds one pool per partition, the pool manager that
 * hands particle systems out by partition and id, and the service that emits them and takes them
 * back. A partition must be loaded before its systems can be requested. Releasing a partition, or
 * disposing the loader, removes its pools, so later requests throw KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Threading;
using Code.Infrastructure.Particles;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ParticleTests
    {
        private readonly Reflex.Core.Container _container = Game.Start();
        private ParticleLoader Loader => (ParticleLoader)_container.Resolve<IParticleLoader>();
        private IParticlePoolManagerForService Pools => _container.Resolve<IParticlePoolManagerForService>();

        /// <summary>
        /// Takes a system and returns it at once, leaving the pool as it was. Tests then expect
        /// later requests for that pair to give back this same object.
        /// </summary>
        private ParticleSystem Peek(ParticlePartition partition, int id)
        {
            var particle = Pools.GetParticleSystem(partition, id);
            Pools.ReleaseParticleSystem(partition, id, particle);
            return particle;
        }

        [Fact]
        public void LoadingAPartitionCreatesItsReadyPoolOnce()
        {
            Assert.Equal(3, Loader.ParticleInfos.Count);
            Host.Run(Loader.LoadParticleSystems(ParticlePartition.ProjectileExplosions));
            // Loading twice must not duplicate anything: the shared ParticlePools parent still
            // holds three children, and idle ones are inactive.
            Host.Run(Loader.LoadParticleSystems(ParticlePartition.ProjectileExplosions));
            var parent = Peek(ParticlePartition.ProjectileExplosions, 1).transform.parent;
            Assert.Equal("ParticlePools", parent.gameObject.name);
            Assert.Equal(3, parent.childCount);
            Assert.False(parent.GetChild(0).gameObject.activeSelf);
        }

        [Fact]
        public void ReleasingOnePartitionKeepsTheOtherAndCanLoadAgain()
        {
            Host.Run(Loader.LoadParticleSystems(ParticlePartition.ProjectileExplosions));
            Host.Run(Loader.LoadParticleSystems(ParticlePartition.DestroyExplosions));
            var released = Peek(ParticlePartition.ProjectileExplosions, 1);

            Loader.ReleaseParticles(ParticlePartition.ProjectileExplosions);
            Game.Frames(1);
            // The reference itself is not null. Unity's overloaded == reports a destroyed object
            // as null, which is why Assert.Null is not used here.
            Assert.True(released == null);
            Assert.Throws<KeyNotFoundException>(() => Pools.GetParticleSystem(ParticlePartition.ProjectileExplosions, 1));
            Assert.NotNull(Peek(ParticlePartition.DestroyExplosions, 2));

            Host.Run(Loader.LoadParticleSystems(ParticlePartition.ProjectileExplosions));
            Assert.NotNull(Peek(ParticlePartition.ProjectileExplosions, 1));

            Host.Run(Loader.LoadParticleSystems(ParticlePartition.Persistent));
            // Dispose removes every loaded partition, Persistent included.
            Loader.Dispose();
            Assert.Throws<KeyNotFoundException>(() => Pools.GetParticleSystem(ParticlePartition.Persistent, 3));
        }

        [Fact]
        public void OneShotEmitsInPlaceAndReturnsWhenDead()
        {
            Host.Run(Loader.LoadParticleSystems(ParticlePartition.ProjectileExplosions));
            var particle = Peek(ParticlePartition.ProjectileExplosions, 1);
            // This is (0, sin 45°, 0, cos 45°), a 90° turn about Y.
            var rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
            var service = _container.Resolve<IParticleService>();

            // Five particles must be emitted before the method first awaits, at the given position
            // and rotation.
            service.EmitOneShot(new ParticlePartitionIDPair(ParticlePartition.ProjectileExplosions, 1), 5, new Vector3(4, 5, 6), rotation).Forget();
            Assert.True(particle.gameObject.activeSelf && particle.IsAlive());
            Assert.Equal(5, particle.particleCount);
            Assert.Equal(new Vector3(4, 5, 6), particle.transform.position);
            Assert.Equal(rotation, particle.transform.rotation);
            // After 40 frames the burst has died, and the object is deactivated and back in the
            // pool.
            Game.Frames(40);
            Assert.False(particle.gameObject.activeSelf);
            Assert.Same(particle, Peek(ParticlePartition.ProjectileExplosions, 1));
        }

        [Fact]
        public void EmissionTillCancelledPlaysUntilTheToken()
        {
            Host.Run(Loader.LoadParticleSystems(ParticlePartition.DestroyExplosions));
            var particle = Peek(ParticlePartition.DestroyExplosions, 2);
            var cancellation = new CancellationTokenSource();
            var pair = new ParticlePartitionIDPair(ParticlePartition.DestroyExplosions, 2);

            _container.Resolve<IParticleService>().EmitTillCancelled(pair, cancellation.Token, Vector3.zero, Quaternion.identity).Forget();
            Game.Frames(200);
            Assert.True(particle.gameObject.activeSelf && particle.IsAlive());
            // Cancelling deactivates the system at once, without any frame passing.
            cancellation.Cancel();
            Assert.False(particle.gameObject.activeSelf);

            // Persistent was never loaded in this test. The forgotten task's KeyNotFoundException
            // reaches the log instead of being thrown here.
            var log = Game.Log(() => _container.Resolve<IParticleService>().EmitOneShot(
                new ParticlePartitionIDPair(ParticlePartition.Persistent, 3), 1, Vector3.zero, Quaternion.identity).Forget());
            Assert.Contains("KeyNotFoundException", log);
        }
    }
}
