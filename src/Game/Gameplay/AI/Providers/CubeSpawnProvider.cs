/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
 */
namespace Code.Game.Gameplay.AI.Providers
{
    public class CubeSpawnProvider
    {
    }
}
