/*
 * Audio group names tagged with AudioMixerEnum: Master, SFX, Music and UIFX.
 */
using Code.Infrastructure.Generators;

namespace Code.Infrastructure.Audio
{
    [AudioMixerEnum]
    public enum AudioGroupType
    {
        Master,
        SFX,
        Music,
        UIFX
    }
}
