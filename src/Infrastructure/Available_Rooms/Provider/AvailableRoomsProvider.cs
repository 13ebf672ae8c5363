/*
 * Bound by PapaInstaller, which calls only its constructor; it has no other members.
 */
namespace Code.Infrastructure.Available_Rooms.Provider
{
    public class AvailableRoomsProvider
    {
    }
}
