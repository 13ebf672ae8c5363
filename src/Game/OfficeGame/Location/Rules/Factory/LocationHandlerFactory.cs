/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
 */
using Reflex.Core;

namespace Code.Game.OfficeGame.Location.Rules.Factory
{
    public class LocationHandlerFactory
    {
        public LocationHandlerFactory(Container container)
        {
        }
    }
}
