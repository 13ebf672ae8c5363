/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
namespace Code.Game.OfficeGame.NPC.Factory
{
    public class NPCFactory
    {
    }
}
