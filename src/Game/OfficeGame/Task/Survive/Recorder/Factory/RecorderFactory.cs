/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
 */
using Reflex.Core;

namespace Code.Game.OfficeGame.Task.Survive.Recorder.Factory
{
    public class RecorderFactory
    {
        public RecorderFactory(Container container)
        {
        }
    }
}
