/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
using Reflex.Core;

namespace Code.Game.Gameplay.AI.Security.Services
{
    public class DummySecurityService
    {
        public DummySecurityService(Container container)
        {
        }
    }
}
