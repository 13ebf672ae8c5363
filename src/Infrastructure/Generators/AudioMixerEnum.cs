/*
 * Attribute that tags the enum whose names are the audio mixer's groups, like Config tags config
 * classes.
 */
using System;

namespace Code.Infrastructure.Generators
{
    public class AudioMixerEnum : Attribute
    {
    }
}
