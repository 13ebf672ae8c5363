/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
namespace Code.Game.Gameplay.AI.Providers
{
    public class CubeSpawnProvider
    {
    }
}
