// Stand-in for the Unity engine's ParticleSystem (UnityEngine): no particles are simulated; it keeps
// its main settings.
namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        public partial struct MainModule
        {
            readonly ParticleSystem _ps;

            internal MainModule(ParticleSystem ps) { _ps = ps; }

            public float duration { get => _ps._duration; set => _ps._duration = value; }
        }

        float _duration = 5f;

        public MainModule main => new MainModule(this);

        // Play, Stop and Clear act on live particles; there are none.
        public void Play(bool withChildren = true) { }

        public void Stop(bool withChildren = true) { }

        public void Clear(bool withChildren = true) { }
    }
}
