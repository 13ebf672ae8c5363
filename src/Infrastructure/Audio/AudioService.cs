/*
 * Plays database clips through pooled or caller-supplied AudioSources routed to mixer groups, and
 * fades mixer parameters over time. LoadMixerAsset must run before playback, since it fills the
 * group map that the play methods index by AudioGroupType. Pooled sources are taken from the
 * source pool, waited on until idle, and returned once playback ends. Looping playback returns its
 * source only after the cancellation source registered under its partition and id is cancelled
 * through CancelMusic. Caller-supplied sources are never returned to the pool.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    public partial class AudioService : IAudioService, IAudioServiceInitializer
    {
        /// <summary>
        /// A null listener is ignored and the previously stored transform stays in place.
        /// </summary>
        public void SetAudioListener(AudioListener listener)
        {
            if(listener == null)
                return;
            
            _listener = listener.transform;
        }
        
        public async UniTask LoadMixerAsset()
        {
            _audioMixer = await _audioMixerProvider.AudioMixer();
            // Takes the first group matching the master name; indexing [0] throws when no group
            // matches.
            _masterGroup = _audioMixer.FindMatchingGroups(Constants.MasterGroup)[0];

            foreach (var setting in _audioMixer.Settings)
            {
                if(setting.Type == AudioGroupType.Undefined)
                    continue;
                
                // Each non-Undefined setting maps its enum value to the first group matching the
                // enum's name, e.g. a Music setting looks up "Music"; a repeated type overwrites
                // the earlier entry.
                _groups[setting.Type] = _audioMixer.FindMatchingGroups(setting.Type.ToString())[0];
            }

            
        }

        public async UniTaskVoid PlayOneShot(
            AudioPartition groupPartition,
            int id, AudioGroupType audioGroupType, 
            Vector3 position = default, 
            AudioSourceType sourceType = AudioSourceType.NoBlend, 
            AudioSource audioSource = null,
            bool isLOD = false)
        {
            // Unity's object truth test also treats a destroyed source as absent, so that case
            // takes a pooled source too.
            var isPooled = !audioSource;

            if (!audioSource)
            {
                audioSource = _sourcePool.GetSource(sourceType);

                // A pooled source may still be finishing a previous sound, so this yields frame by
                // frame until it is idle before reusing it.
                while (audioSource.isPlaying)
                {
                    await UniTask.Yield();
                }
            }
            
            audioSource.transform.position = position;

            // isLOD is passed through to the lookup. When no clip is found, only a pooled source
            // is given back; a caller's source is left untouched.
            if (!TryGetClipFromDatabase(groupPartition, id, isLOD, out var clip))
            {
                if (isPooled)
                    _sourcePool.ReleaseSource(audioSource);
                return;
            }

            // The group type must have been added by LoadMixerAsset.
            ConfigureAudioSource(audioSource, _groups[audioGroupType], clip);
            
            audioSource.Play();

            // Only pooled sources are awaited and released; a caller's source stays under the
            // caller's control once playing.
            if (isPooled)
            {
                await WaitForPlayAsync(audioSource);
                
                _sourcePool.ReleaseSource(audioSource);
            }
        }
        
        /// <summary>
        /// Same flow as the position overload, but the source is parented to the given transform at
        /// its local origin so the sound follows it. LOD lookup is always off here.
        /// </summary>
        public async UniTaskVoid PlayOneShot(
            AudioPartition groupPartition,
            int id,
            AudioGroupType audioGroupType, 
            Transform parent, 
            AudioSourceType sourceType = AudioSourceType.NoBlend, 
            AudioSource audioSource = null)
        {
            var isPooled = !audioSource;

            if (!audioSource)
            {
                audioSource = _sourcePool.GetSource(sourceType);

                while (audioSource.isPlaying)
                    await UniTask.Yield();
            }

            audioSource.transform.SetParent(parent);
            audioSource.transform.localPosition = Vector3.zero;

            if (!TryGetClipFromDatabase(groupPartition, id, false, out var clip))
            {
                if (isPooled)
                {
                    // Moved back under the default parent before release so the pooled source no
                    // longer hangs off the followed object.
                    audioSource.transform.SetParent(_defaultParent);
                    _sourcePool.ReleaseSource(audioSource);
                }
                return;
            }

            ConfigureAudioSource(audioSource, _groups[audioGroupType], clip);
            audioSource.Play();

            if (isPooled)
            {
                await WaitForPlayAsync(audioSource);
                
                audioSource.transform.SetParent(_defaultParent);
                audioSource.transform.localPosition = Vector3.zero;
                
                _sourcePool.ReleaseSource(audioSource);
            }
        }
        
        /// <summary>
        /// A missing key or a null stored source means there is nothing to cancel. Cancelling ends
        /// the wait in PlayRepeatedly, which then releases its pooled source. The entry is removed
        /// here so the same partition and id can be registered again.
        /// </summary>
        public void CancelMusic(AudioPartition groupPartition, int id)
        {
            if(!_repeatedlyIdsCancellationToken.TryGetValue(new AudioPartitionIdPair(groupPartition, id), out var cts) || cts == null)
                return;

            cts.Cancel();
            
            ReleaseCancellationSource(groupPartition, id);
        }

        /// <summary>
        /// Removing without cancelling frees the key for a new registration, but CancelMusic can
        /// then no longer reach the old loop.
        /// </summary>
        public void ReleaseCancellationSource(AudioPartition groupPartition, int id)
        {
            _repeatedlyIdsCancellationToken.Remove(new AudioPartitionIdPair(groupPartition, id));
        }

        /// <summary>
        /// Loops a clip until its cancellation source is cancelled. With a caller-supplied source
        /// the method returns right after Play, so stopping that loop is up to the caller.
        /// </summary>
        public async UniTaskVoid PlayRepeatedly(
            AudioPartition groupPartition,
            int id, AudioGroupType audioGroupType, 
            Vector3 position = default, 
            AudioSourceType sourceType = AudioSourceType.NoBlend, 
            AudioSource audioSource = null, 
            CancellationTokenSource cancellationTokenSource = null)
        {
            var isPooled = !audioSource;

            if (!audioSource)
            {
                audioSource = _sourcePool.GetSource(sourceType);

                while (audioSource.isPlaying)
                {
                    await UniTask.Yield();
                }
            }
            
            audioSource.transform.position = position;

            // This lookup never uses LOD clips.
            var (hasClip, clip) = TryGetClipFromDatabase(groupPartition, id, false);

            if (!hasClip)
            {
                if (isPooled)
                    _sourcePool.ReleaseSource(audioSource);
                return;
            }

            ConfigureAudioSource(audioSource, _groups[audioGroupType], clip);
            audioSource.loop = true;

            audioSource.Play();

            if (isPooled)
            {
                // Registers the cancellation source under its partition and id, creating one if
                // none was given. If another playback already holds that key, this yields each
                // frame until that entry is removed, while the clip is already playing. So only
                // one pooled loop per key can be stopped through CancelMusic at a time.
                while (cancellationTokenSource is null
                       || !_repeatedlyIdsCancellationToken.TryAdd(new AudioPartitionIdPair(groupPartition, id), cancellationTokenSource))
                {
                    cancellationTokenSource ??= new CancellationTokenSource();
                    await UniTask.Yield();
                }
                
                // The pooled source is released only after the wait ends.
                await WaitForCancellationAsync(audioSource, cancellationTokenSource);
                
                _sourcePool.ReleaseSource(audioSource);
            }
        }

        public async UniTaskVoid PlayRepeatedly(
            AudioPartition groupPartition,
            int id, AudioGroupType audioGroupType, 
            Transform parent, 
            AudioSourceType sourceType = AudioSourceType.NoBlend, 
            AudioSource audioSource = null, 
            CancellationTokenSource cancellationTokenSource = null)
        {
            var isPooled = !audioSource;

            if (!audioSource)
            {
                audioSource = _sourcePool.GetSource(sourceType);

                while (audioSource.isPlaying)
                    await UniTask.Yield();
            }

            audioSource.transform.SetParent(parent);
            audioSource.transform.localPosition = Vector3.zero;

            var (hasClip, clip) = TryGetClipFromDatabase(groupPartition, id, false);
            if (!hasClip)
            {
                if (isPooled)
                    _sourcePool.ReleaseSource(audioSource);
                return;
            }

            ConfigureAudioSource(audioSource, _groups[audioGroupType], clip);
            audioSource.loop = true;

            audioSource.Play();

            if (isPooled)
            {
                // Same registration wait as the position overload.
                while (cancellationTokenSource is null
                       || !_repeatedlyIdsCancellationToken.TryAdd(new AudioPartitionIdPair(groupPartition, id), cancellationTokenSource))
                {
                    cancellationTokenSource ??= new CancellationTokenSource();
                    await UniTask.Yield();
                }
                
                await WaitForCancellationAsync(audioSource, cancellationTokenSource);
                
                // Reparented back after cancellation so the pooled source is detached from the
                // followed transform.
                audioSource.transform.SetParent(_defaultParent);
                audioSource.transform.localPosition = Vector3.zero;
                
                _sourcePool.ReleaseSource(audioSource);
            }
        }

        /// <summary>
        /// Gives null instead of the clip when the database reports no entry.
        /// </summary>
        public AudioClip GetSingleClip(AudioPartition groupPartition, int id)
        {
            var (hasAudio, clip) = _database.TryGetSingleClip(groupPartition, id);
            return !hasAudio ? null : clip;
        }
        
        public AudioClip GetLODClip(AudioPartition groupPartition, int id, AudioLODLevel lodLevel)
        {
            var (hasAudio, clip) = _database.TryGetLODClip(groupPartition, id, lodLevel);
            return !hasAudio ? null : clip;
        }

        public bool CheckClip(AudioPartition groupPartition, int id)
        {
            return _database.HasAudio(groupPartition, id);
        }

        /// <summary>
        /// A time of 0 sets the value at once. A positive time moves the parameter linearly at
        /// (target − current) / time per second, one step per frame. Any other time, including NaN,
        /// logs an error and changes nothing but still runs the callback. Example: fading from −20
        /// to 0 over 2 s gives a delta of 10 per second, so a 0.016 s frame adds 0.16.
        /// </summary>
        public async UniTask ApplyParameter(string effectName, float value, float time, Action callback = null, CancellationTokenSource cts = null)
        {
            switch (time)
            {
                case 0:
                    _audioMixer.SetFloat(effectName, value);
                    break;
                case > 0:
                {
                    var delta = (value - _audioMixer.GetFloat(effectName) ) / time;

                    // Loops until the value equals the target exactly. If the token is cancelled,
                    // Yield throws, so the loop and the callback below are skipped.
                    while (_audioMixer.GetFloat(effectName) != value)
                    {
                        await UniTask.Yield(cancellationToken: cts?.Token ?? CancellationToken.None);
                        _audioMixer.SetFloat(effectName, _audioMixer.GetFloat(effectName) + delta * Time.deltaTime);

                        // Snaps to the target once a step passes it, which is what lets the
                        // exact-equality loop end.
                        if ((delta > 0 && _audioMixer.GetFloat(effectName) > value) ||
                            (delta < 0 && _audioMixer.GetFloat(effectName) < value))
                            _audioMixer.SetFloat(effectName, value);
                    }

                    break;
                }
                default:
                    Debug.LogError("Trying to set mixer param with incorrect time value");
                    break;
            }

            callback?.Invoke();
        }

        /// <summary>
        /// Builds the parameter name from the group type plus the mixer-group suffix, then fades it
        /// to the curve-mapped value through ApplyParameter. UIFX returns without any change or
        /// callback. Undefined only warns and still fades the name built from it.
        /// </summary>
        public async UniTask ChangeGroupVolume(AudioGroupType groupType, float value, float time, Action callback = null, CancellationTokenSource cts = null)
        {
            var effectName = groupType + Constants.MixerGroup;
            
            switch (groupType)
            {
                case AudioGroupType.Undefined:
                    Debug.LogWarning("ChangeVolume: undefined group type given!");
                    break;
                case AudioGroupType.Music:
                    // Music chooses between the in-menu and normal music parameters, depending on
                    // whether the music parameter currently equals the in-menu lowpass cutoff.
                    effectName = _audioMixer.GetFloat(Constants.MusicMixerParameter) == Constants.LowpassCutOffFrequencyInMenu
                        ? Constants.MusicInMenuEffect
                        : Constants.MusicEffect;
                    break;
                case AudioGroupType.UIFX:
                    return;
            }

            // The raw value passes through Constants.SoundCurve before it becomes the fade target.
            await ApplyParameter(effectName, Constants.SoundCurve(value), time, callback, cts);
        }
    }
}
