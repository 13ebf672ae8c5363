/*
 * Particle load groups: projectile explosions, destroy explosions, and the persistent ones that the
 * loader releases when it is disposed.
 */
namespace Code.Infrastructure.Particles
{
    public enum ParticlePartition
    {
        ProjectileExplosions,
        DestroyExplosions,
        Persistent
    }
}
