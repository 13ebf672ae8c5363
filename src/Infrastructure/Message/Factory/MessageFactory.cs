/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
namespace Code.Infrastructure.Message.Factory
{
    public class MessageFactory
    {
    }
}
