/*
 * Audio source kinds; NoBlend, value 1, is the default in IAudioService's play methods.
 */
namespace Code.Infrastructure.Audio
{
    public enum AudioSourceType
    {
        Full3D = 0,
        NoBlend = 1,
    }
}
