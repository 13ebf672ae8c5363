/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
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
