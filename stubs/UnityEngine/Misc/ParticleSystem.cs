// Stand-in for the Unity engine's ParticleSystem (UnityEngine): no particles are simulated; it keeps
// its playing state and its main settings.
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

        public bool isPlaying { get; private set; }

        public MainModule main => new MainModule(this);

        public void Play(bool withChildren = true) => Each(withChildren, p => p.isPlaying = true);

        public void Stop(bool withChildren = true) => Each(withChildren, p => p.isPlaying = false);

        // Removes the live particles; there are none to remove.
        public void Clear(bool withChildren = true) { }

        void Each(bool withChildren, System.Action<ParticleSystem> act)
        {
            if (!withChildren)
                act(this);
            else
                foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
                    act(p);
        }
    }
}
