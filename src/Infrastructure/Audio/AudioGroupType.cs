/*
 * Audio group names tagged with AudioMixerEnum: Master, SFX, Music and UIFX, and Undefined for a
 * mixer group that matches none of them.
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
        UIFX,
        Undefined
    }
}
