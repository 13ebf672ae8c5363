/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
namespace Code.Game.OfficeGame.Task.Survive.Radio
{
    public class RadioHandlerFactory
    {
    }
}
