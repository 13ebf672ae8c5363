/*
 * Emits particles at a given position and rotation, either once with a fixed count or continuously
 * until the token is cancelled.
 */
using Cysharp.Threading.Tasks;
using System.Threading;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public interface IParticleService
    {
        UniTaskVoid EmitOneShot(ParticlePartitionIDPair pair, int particleCount, Vector3 position, Quaternion rotation);
        UniTaskVoid EmitTillCancelled(ParticlePartitionIDPair pair, CancellationToken token, Vector3 position, Quaternion rotation);
    }
}
