// Stand-in for the Unity engine's audio (UnityEngine): AudioSource plays nothing but knows, by the game
// clock, whether its clip would still be sounding; AudioClip carries a name and a length.
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
        public float length { get; set; }
    }

    public partial class AudioSource : Behaviour
    {
        [System.NonSerialized] bool _playing;
        [System.NonSerialized] float _startAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }

        // Playing from Play until Stop; a clip that does not loop ends after its length.
        public bool isPlaying =>
            _playing && Time.time >= _startAt && (loop || clip == null || Time.time < _startAt + clip.length);

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            _playing = true;
            _startAt = Time.time + delay;
        }

        public void Stop() => _playing = false;
    }
}
