/*
 * Exercises the audio layer from a fresh container: the factory that loads and unloads clips per
 * partition, the pool of audio sources, and the service that plays clips and drives mixer
 * parameters. Clips must be loaded through the factory before the service can play them. A played
 * source goes back to the pool, which the tests watch by getting and releasing a source and
 * expecting that same object to be used next. Mixer values are read back from the MainMixer asset.
 */
using System;
using System.Threading;
using Code.Infrastructure.Audio;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Audio;
using Xunit;

namespace Tests
{
    public class AudioTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test gets its own
        /// container and its own pools.
        /// </summary>
        private readonly Reflex.Core.Container _container = Game.Start();
        private AudioFactory Factory => (AudioFactory)_container.Resolve<IAudioFactory>();
        private IAudioSourcePool Pool => _container.Resolve<IAudioSourcePool>();
        private AudioService Service => (AudioService)_container.Resolve<IAudioService>();
        private static AudioMixer Mixer => Addressables.LoadAssetAsync<AudioMixer>("MainMixer").Result;

        /// <summary>
        /// GetFloat's success flag is ignored, and only the out value is returned.
        /// </summary>
        private static float Value(string parameter)
        {
            Mixer.GetFloat(parameter, out var value);
            return value;
        }

        [Fact]
        public void FactoryRegistersLoadsAndUnloadsClipsByPartition()
        {
            // UI id 1 must be a single-clip reference and Music id 3 a LOD reference.
            var click = (AudioReferenceSingle)Factory.ReferenceDictionary[AudioPartition.UI][1];
            Assert.IsType<AudioReferenceLODed>(Factory.ReferenceDictionary[AudioPartition.Music][3]);

            Host.Run(Factory.LoadAudioClips(AudioPartition.UI));
            Assert.Equal("Click", click.Clip.name);
            Host.Run(Factory.LoadAudioClips(AudioPartition.Music));
            Assert.Equal("OfficeMusicFar", Service.GetLODClip(AudioPartition.Music, 3, AudioLODLevel.Far).name);

            // Unloading a partition clears its clips, and Dispose clears the rest. After that the
            // LOD lookup gives null instead of throwing.
            Factory.UnloadAudioClips(AudioPartition.UI);
            Assert.Null(click.Clip);
            Factory.Dispose();
            Assert.Null(Service.GetLODClip(AudioPartition.Music, 3, AudioLODLevel.Far));
        }

        [Fact]
        public void PoolHandsOutFilledSourcesByTypeAndTakesThemBack()
        {
            // NoBlend sources come out active, with spatialBlend 0, under one shared AudioSources
            // parent, while Full3D sources have spatialBlend 1.
            var first = Pool.GetSource(AudioSourceType.NoBlend);
            var second = Pool.GetSource(AudioSourceType.NoBlend);
            Assert.True(first.gameObject.activeSelf);
            Assert.Equal(0, first.spatialBlend);
            Assert.Equal("AudioSources", first.transform.parent.gameObject.name);
            Assert.Same(first.transform.parent, second.transform.parent);
            Assert.NotSame(first, second);
            Assert.Equal(1, Pool.GetSource(AudioSourceType.Full3D).spatialBlend);
            // A third NoBlend request while both are out throws, so this setup supplies at most
            // two; a released source is handed out again.
            Assert.Throws<InvalidOperationException>(() => Pool.GetSource(AudioSourceType.NoBlend));

            Pool.ReleaseSource(second);
            Assert.Same(second, Pool.GetSource(AudioSourceType.NoBlend));
            var error = Assert.Throws<Exception>(() => Pool.GetSource((AudioSourceType)7));
            Assert.Contains("Hasn't initialized", error.Message);
        }

        [Fact]
        public void OneShotPlaysThroughAPooledSourceThenReturnsIt()
        {
            Host.Run(Factory.LoadAudioClips(AudioPartition.UI));
            var source = Pool.GetSource(AudioSourceType.NoBlend);
            Pool.ReleaseSource(source);

            // Clip, mixer group and position must be set before the method first awaits, because
            // the asserts run right after Forget.
            Service.PlayOneShot(AudioPartition.UI, 1, AudioGroupType.UIFX, new Vector3(1, 2, 3)).Forget();
            Assert.True(source.isPlaying);
            Assert.Equal("Click", source.clip.name);
            Assert.Equal("UIFX", source.outputAudioMixerGroup.name);
            Assert.Equal(new Vector3(1, 2, 3), source.transform.position);
            // Twenty frames let the Click clip end; by then the source is stopped and back in the
            // pool.
            Game.Frames(20);
            Assert.False(source.isPlaying);
            Assert.Same(source, Pool.GetSource(AudioSourceType.NoBlend));
            Pool.ReleaseSource(source);

            var parent = new GameObject("Speaker").transform;
            // A parented one-shot moves the source under the given transform while it plays and
            // back under AudioSources when it is returned.
            Service.PlayOneShot(AudioPartition.UI, 1, AudioGroupType.UIFX, parent).Forget();
            Assert.Same(parent, source.transform.parent);
            Game.Frames(20);
            Assert.Equal("AudioSources", source.transform.parent.gameObject.name);
            Assert.Same(source, Pool.GetSource(AudioSourceType.NoBlend));
        }

        [Fact]
        public void AnIdWithNoClipPlaysNothing()
        {
            Host.Run(Factory.LoadAudioClips(AudioPartition.UI));
            var own = new GameObject("Own").AddComponent<AudioSource>();
            var holder = new GameObject("Holder").transform;
            var log = Game.Log(() =>
            {
                // Id 99 has no UI clip, so every overload must start nothing and log no exception.
                Service.PlayOneShot(AudioPartition.UI, 99, AudioGroupType.UIFX, default, AudioSourceType.NoBlend, own).Forget();
                Service.PlayRepeatedly(AudioPartition.UI, 99, AudioGroupType.UIFX, Vector3.zero, AudioSourceType.NoBlend, own).Forget();
                Service.PlayRepeatedly(AudioPartition.UI, 99, AudioGroupType.UIFX, holder, AudioSourceType.NoBlend, own).Forget();
                Service.PlayOneShot(AudioPartition.UI, 99, AudioGroupType.UIFX).Forget();
                Service.PlayOneShot(AudioPartition.UI, 99, AudioGroupType.UIFX, holder).Forget();
            });
            Assert.DoesNotContain("Exception", log);
            Assert.False(own.isPlaying);
            // Two distinct NoBlend sources can still be taken; under the two-source limit this
            // shows that none was left checked out.
            Assert.NotSame(Pool.GetSource(AudioSourceType.NoBlend), Pool.GetSource(AudioSourceType.NoBlend));
            Assert.Null(Service.GetSingleClip(AudioPartition.UI, 99));
            Assert.False(Service.CheckClip(AudioPartition.UI, 99));
            Assert.True(Service.CheckClip(AudioPartition.UI, 1));
            Service.SetAudioListener(null);
        }

        [Fact]
        public void RepeatedPlayLoopsUntilCancelled()
        {
            Host.Run(Factory.LoadAudioClips(AudioPartition.SFX));
            var source = Pool.GetSource(AudioSourceType.NoBlend);
            Pool.ReleaseSource(source);

            // After 120 frames the loop must still be playing a clip whose name starts with Step.
            Service.PlayRepeatedly(AudioPartition.SFX, 2, AudioGroupType.SFX).Forget();
            Game.Frames(120);
            Assert.True(source.isPlaying);
            Assert.StartsWith("Step", source.clip.name);

            // Cancelling stops playback and returns the source without any frame passing.
            Service.CancelMusic(AudioPartition.SFX, 2);
            Assert.False(source.isPlaying);
            Assert.Same(source, Pool.GetSource(AudioSourceType.NoBlend));
        }

        [Fact]
        public void ApplyParameterSetsAtOnceMovesOverTimeOrRefusesNegativeTime()
        {
            var calls = 0;
            Host.Run(Service.ApplyParameter("SFXVolume", -3, 0, () => calls++));
            Assert.Equal(-3, Value("SFXVolume"));

            Mixer.SetFloat("MasterVolume", 0);
            // The value moves from 0 to -10 over half a second. After ten frames it must lie
            // strictly between the two, and it reaches -10 only once the task ends.
            var task = Service.ApplyParameter("MasterVolume", -10, 0.5f, () => calls++);
            Game.Frames(10);
            Assert.InRange(Value("MasterVolume"), -9.9f, -0.1f);
            Host.Run(task);
            Assert.Equal(-10, Value("MasterVolume"));

            var log = Game.Log(() => Host.Run(Service.ApplyParameter("MasterVolume", 5, -1, () => calls++)));
            Assert.Contains("incorrect time value", log);
            Assert.Equal(-10, Value("MasterVolume"));
            // Three calls give three callbacks, so the callback also runs when a negative time is
            // refused.
            Assert.Equal(3, calls);
        }

        [Fact]
        public void ChangeGroupVolumeFollowsTheGroup()
        {
            var calls = 0;
            Host.Run(Service.ChangeGroupVolume(AudioGroupType.SFX, 0.5f, 0, () => calls++));
            Assert.Equal(Constants.SoundCurve(0.5f), Value("SFXVolume"));

            // Music writes to MusicEffect or to MusicInMenuEffect depending on the current value
            // of MusicMixerParameter, which is 22000 here and LowpassCutOffFrequencyInMenu below.
            Mixer.SetFloat(Constants.MusicMixerParameter, 22000);
            Host.Run(Service.ChangeGroupVolume(AudioGroupType.Music, 0.25f, 0, () => calls++));
            Assert.Equal(Constants.SoundCurve(0.25f), Value(Constants.MusicEffect));
            Mixer.SetFloat(Constants.MusicMixerParameter, Constants.LowpassCutOffFrequencyInMenu);
            Host.Run(Service.ChangeGroupVolume(AudioGroupType.Music, 0.1f, 0, () => calls++));
            Assert.Equal(Constants.SoundCurve(0.1f), Value(Constants.MusicInMenuEffect));

            // A UIFX change must leave UIFXVolume at 0, and of the four callbacks passed in this
            // test only three may run.
            Mixer.SetFloat("UIFXVolume", 0);
            Host.Run(Service.ChangeGroupVolume(AudioGroupType.UIFX, 0.1f, 0, () => calls++));
            Assert.Equal(0, Value("UIFXVolume"));
            Assert.Equal(3, calls);

            var log = Game.Log(() => Host.Run(Service.ChangeGroupVolume(AudioGroupType.Undefined, 1, 0)));
            Assert.Contains("undefined group type", log);
        }
    }
}
