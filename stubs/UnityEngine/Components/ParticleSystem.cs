// Stand-in for the Unity engine: ParticleSystem as emission timing (no particles are simulated).
namespace UnityEngine
{
    // Emits for duration seconds (forever when loop), and its last particles live startLifetime seconds more.
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool loop;
        public float duration = 5f;
        public float startLifetime = 5f;

        bool started;
        bool stopped;
        float playTime, stopTime;

        // Playback is not part of what Instantiate copies.
        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            started = stopped = false;
        }

        public void Play()
        {
            started = true;
            stopped = false;
            playTime = Time.time;
        }

        public void Stop()
        {
            StartOnAwake();
            if (!started || stopped) return;
            stopped = true;
            stopTime = Mathf.Min(Time.time, loop ? Time.time : playTime + duration);
        }

        public bool isPlaying
        {
            get { StartOnAwake(); return started && !stopped && (loop || Time.time < playTime + duration); }
        }

        // Emitting, or particles still alive.
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            if (AliveSelf()) return true;
            if (withChildren)
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                    if (child != this && child.AliveSelf()) return true;
            return false;
        }

        bool AliveSelf()
        {
            StartOnAwake();
            if (!started) return false;
            float emitEnd = stopped ? stopTime : loop ? float.PositiveInfinity : playTime + duration;
            return Time.time < emitEnd + startLifetime;
        }

        // A system that plays on awake counts as started the first time it is looked at.
        void StartOnAwake()
        {
            if (!started && playOnAwake && !stopped) Play();
        }
    }
}
