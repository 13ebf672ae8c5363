/*
 * AudioService's private state and helpers: the source pool, a mixer provider, a clip database,
 * mixer groups by type, and a cancellation source for each repeating sound. Clip look-ups go
 * through AudioDatabase, which reads the audio factory's reference tables on every call.
 * AudioMixerAccess wraps the mixer that AudioMixerProvider loads. A played source waits either for
 * its clip to stop playing or for its token to be cancelled, and in the second case it is stopped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    public partial class AudioService
    {
        private readonly IAudioSourcePool _sourcePool;
        private readonly AudioMixerProvider _audioMixerProvider;
        private readonly AudioDatabase _database;
        private readonly Dictionary<AudioGroupType, AudioMixerGroup> _groups = new();
        /// <summary>
        /// One cancellation source per partition and id pair, the kind of source
        /// WaitForCancellationAsync waits on before stopping a source.
        /// </summary>
        private readonly Dictionary<AudioPartitionIdPair, CancellationTokenSource> _repeatedlyIdsCancellationToken = new();
        private AudioMixerAccess _audioMixer;
        private AudioMixerGroup _masterGroup;
        private Transform _listener;
        /// <summary>A source played under a parent goes back under the pool's parent afterwards.</summary>
        private Transform _defaultParent => ((AudioSourcePool)_sourcePool).SourceParent;

        /// <summary>
        /// The constructor loads nothing: _audioMixer, _masterGroup and _listener are still null
        /// when it returns.
        /// </summary>
        public AudioService(Container container)
        {
            _sourcePool = container.Resolve<IAudioSourcePool>();
            _audioMixerProvider = new AudioMixerProvider(container.Resolve<IConfigLocator>());
            // The database keeps the factory itself, not a copy of its tables, so clips the
            // factory loads later are found too.
            _database = new AudioDatabase(container.Resolve<IAudioFactory>());
        }

        /// <summary>A LOD sound plays its nearest level: no position reaches this look-up.</summary>
        private bool TryGetClipFromDatabase(AudioPartition groupPartition, int id, bool isLOD, out AudioClip clip)
        {
            // For a LOD id the Interior clip comes back. For a single or random reference
            // TryGetLODClip gives (false, null), so asking with isLOD true on such an id finds
            // nothing.
            bool hasAudio;
            (hasAudio, clip) = isLOD
                ? _database.TryGetLODClip(groupPartition, id, AudioLODLevel.Interior)
                : _database.TryGetSingleClip(groupPartition, id);
            // A reference whose clip is null counts as missing, so callers need check only this
            // result.
            return hasAudio && clip != null;
        }

        /// <summary>
        /// The same look-up as a tuple, for callers that deconstruct rather than use an out
        /// parameter.
        /// </summary>
        private (bool, AudioClip) TryGetClipFromDatabase(AudioPartition groupPartition, int id, bool isLOD) =>
            (TryGetClipFromDatabase(groupPartition, id, isLOD, out var clip), clip);

        /// <summary>
        /// Sets only the clip and the output group; volume, position and other source settings stay
        /// as they were.
        /// </summary>
        private static void ConfigureAudioSource(AudioSource source, AudioMixerGroup group, AudioClip clip)
        {
            source.clip = clip;
            source.outputAudioMixerGroup = group;
        }

        /// <summary>
        /// Completes once isPlaying reads false, which also happens when the source is paused.
        /// </summary>
        private static UniTask WaitForPlayAsync(AudioSource source) => UniTask.WaitWhile(() => source.isPlaying);

        private static async UniTask WaitForCancellationAsync(AudioSource source, CancellationTokenSource cancellationTokenSource)
        {
            // Stop runs only after cancellation; if the token is never cancelled, this wait never
            // ends.
            await UniTask.WaitUntilCanceled(cancellationTokenSource.Token);
            source.Stop();
        }
    }

    /// <summary>Loads the mixer that AudioMixerSettings names.</summary>
    public class AudioMixerProvider
    {
        private readonly IConfigLocator _configLocator;

        public AudioMixerProvider(IConfigLocator configLocator) => _configLocator = configLocator;

        /// <summary>
        /// Loads the settings asset on each call and returns a new wrapper each time.
        /// </summary>
        public async UniTask<AudioMixerAccess> AudioMixer() =>
            new((await _configLocator.TryGetConfigAssetReference<AudioMixerSettings>().LoadAsset<AudioMixerSettings>()).mixerAsset);
    }

    /// <summary>The mixer as AudioService uses it: its groups under Master by type, and its parameters by value.</summary>
    public class AudioMixerAccess
    {
        private readonly AudioMixer _mixer;

        public AudioMixerAccess(AudioMixer mixer) => _mixer = mixer;

        /// <summary>Each group under Master with the AudioGroupType of its name, Undefined for any other name.</summary>
        public IEnumerable<(AudioGroupType Type, AudioMixerGroup Group)> Settings =>
            _mixer.FindMatchingGroups(Constants.MasterGroup).Select(group =>
                (System.Enum.TryParse<AudioGroupType>(group.name, out var type) ? type : AudioGroupType.Undefined, group));

        public AudioMixerGroup[] FindMatchingGroups(string subPath) => _mixer.FindMatchingGroups(subPath);
        /// <summary>
        /// Unity returns false here when the name is not an exposed parameter of the mixer.
        /// </summary>
        public bool SetFloat(string name, float value) => _mixer.SetFloat(name, value);

        public float GetFloat(string name)
        {
            _mixer.GetFloat(name, out var value);
            return value;
        }
    }

    /// <summary>Clip look-ups over the audio factory's references.</summary>
    public class AudioDatabase
    {
        private readonly IAudioFactory _audioFactory;

        public AudioDatabase(IAudioFactory audioFactory) => _audioFactory = audioFactory;

        /// <summary>
        /// True for any kind of reference, single, random or LOD, even one with a null clip.
        /// </summary>
        public bool HasAudio(AudioPartition groupPartition, int id) => Reference(groupPartition, id) != null;

        /// <summary>
        /// A LOD reference falls to the default arm, so it gives (false, null) here.
        /// </summary>
        public (bool, AudioClip) TryGetSingleClip(AudioPartition groupPartition, int id) => Reference(groupPartition, id) switch
        {
            AudioReferenceSingle single => (true, single.Clip),
            AudioReferenceRandom random => (true, random.Clip),
            _ => (false, null)
        };

        /// <summary>
        /// Any level other than Interior, Close or Distant gets the Far clip; for example, Distant
        /// returns loded.Distant.
        /// </summary>
        public (bool, AudioClip) TryGetLODClip(AudioPartition groupPartition, int id, AudioLODLevel lodLevel) =>
            Reference(groupPartition, id) is AudioReferenceLODed loded
                ? (true, lodLevel switch
                {
                    AudioLODLevel.Interior => loded.Interior,
                    AudioLODLevel.Close => loded.Close,
                    AudioLODLevel.Distant => loded.Distant,
                    _ => loded.Far
                })
                : (false, null);

        /// <summary>
        /// A missing partition and a missing id both give null, which the callers turn into (false,
        /// null).
        /// </summary>
        private AudioReference Reference(AudioPartition groupPartition, int id) =>
            _audioFactory.ReferenceDictionary.TryGetValue(groupPartition, out var references) &&
            references.TryGetValue(id, out var reference) ? reference : null;
    }
}
