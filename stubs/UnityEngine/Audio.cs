// Stand-in for UnityEngine.Audio: a mixer asset holds its groups as paths ("Master/SFX") and its
// exposed parameters with their values; FindMatchingGroups, SetFloat and GetFloat work on those.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public List<string> groups = new();
        public Dictionary<string, float> exposedParameters = new();
        readonly Dictionary<string, AudioMixerGroup> _groups = new();

        public AudioMixerGroup[] FindMatchingGroups(string subPath) => groups
            .Where(path => path.Contains(subPath))
            .Select(path => _groups.TryGetValue(path, out var g) ? g
                : _groups[path] = new AudioMixerGroup { name = path.Split('/').Last(), audioMixer = this })
            .ToArray();

        public bool SetFloat(string name, float value)
        {
            if (!exposedParameters.ContainsKey(name))
                return false;
            exposedParameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposedParameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }
}
