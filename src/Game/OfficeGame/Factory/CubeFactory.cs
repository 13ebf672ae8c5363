/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
 */
namespace Code.Game.OfficeGame.Factory
{
    public class CubeFactory
    {
    }
}
