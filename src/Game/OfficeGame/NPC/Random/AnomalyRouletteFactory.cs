/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
using Reflex.Core;

namespace Code.Game.OfficeGame.NPC.Random
{
    public class AnomalyRouletteFactory
    {
        public AnomalyRouletteFactory(Container container)
        {
        }
    }
}
