/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
 */
namespace Code.Infrastructure.Message.Factory
{
    public class MessageFactory
    {
    }
}
