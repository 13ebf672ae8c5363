/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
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
