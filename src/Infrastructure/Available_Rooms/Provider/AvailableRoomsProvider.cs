/*
 * Bound by PapaInstaller; the first commit gives it no members beyond the constructor it calls.
 */
namespace Code.Infrastructure.Available_Rooms.Provider
{
    public class AvailableRoomsProvider
    {
    }
}
