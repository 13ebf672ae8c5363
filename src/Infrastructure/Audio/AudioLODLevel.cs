/*
 * Distance bands for sound, ordered from Interior through Close and Distant to Far.
 */
namespace Code.Infrastructure.Audio
{
    public enum AudioLODLevel
    {
        Interior,
        Close,
        Distant,
        Far
    }
}
