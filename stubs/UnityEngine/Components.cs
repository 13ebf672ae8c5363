// Stand-in for the UnityEngine components and assets the game uses. Placeholder assets carry just a
// length or lifetime: an AudioSource plays for its clip's length, a ParticleSystem is alive for its
// particles' lifetime, on EngineLoop's clock. No sound or picture is made.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        float _startedAt;
        bool _playing;
        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public float spatialBlend { get; set; }
        public bool loop { get; set; }
        public bool isPlaying => _playing && clip != null && (loop || Time.time - _startedAt < clip.length);

        public void Play() => (_playing, _startedAt) = (true, Time.time);
        public void Stop() => _playing = false;
    }

    public class AudioListener : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
    }

    public class ParticleSystem : Component
    {
        public float lifetime = 1;
        float _aliveUntil = float.MinValue;
        bool _playing;
        int _emitted;

        /// <summary>The particles emitted since the system was last dead, while it is alive.</summary>
        public int particleCount => IsAlive() ? _emitted : 0;

        public void Emit(int count)
        {
            _emitted = particleCount + count;
            _aliveUntil = Time.time + lifetime;
        }
        public void Play() => _playing = true;

        public void Stop()
        {
            if (_playing)
                _aliveUntil = Time.time + lifetime;
            _playing = false;
        }

        public bool IsAlive() => _playing || Time.time < _aliveUntil;
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : Behaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize,
            ScaleWithScreenSize,
            ConstantPhysicalSize
        }
    }
}

namespace UnityEngine.Rendering
{
    public class Volume : MonoBehaviour
    {
    }
}
