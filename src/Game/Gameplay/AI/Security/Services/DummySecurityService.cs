/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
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
