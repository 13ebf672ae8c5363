/*
 * Load groups for audio clips; IAudioFactory loads and unloads clips one partition at a time.
 */
namespace Code.Infrastructure.Audio
{
    public enum AudioPartition
    {
        Music,
        UI,
        SFX
    }
}
