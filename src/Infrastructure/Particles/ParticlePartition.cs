/*
 * Particle load groups: projectile explosions and destroy explosions.
 */
namespace Code.Infrastructure.Particles
{
    public enum ParticlePartition
    {
        ProjectileExplosions,
        DestroyExplosions
    }
}
