/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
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
