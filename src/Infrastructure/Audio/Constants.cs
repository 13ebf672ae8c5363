/*
 * Audio mixer names and values: the master group, the volume parameter suffix of a group, the music
 * parameters and effects, and the curve from a 0..1 volume to decibels.
 */
using System;

namespace Code.Infrastructure.Audio
{
    public static class Constants
    {
        public const string MasterGroup = "Master";
        public const string MixerGroup = "Volume";
        public const string MusicMixerParameter = "MusicLowpassCutoff";
        public const float LowpassCutOffFrequencyInMenu = 800f;
        public const string MusicEffect = "MusicVolume";
        public const string MusicInMenuEffect = "MusicInMenuVolume";

        public static float SoundCurve(float value) => MathF.Log10(MathF.Max(value, 0.0001f)) * 20f;
    }
}
