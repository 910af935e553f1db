// Stand-in for the Unity engine: AudioClip, AudioSource and AudioListener (state only, no sound).
namespace UnityEngine
{
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioClip : Object
    {
        int sampleCount, channelCount = 1, sampleRate = 44100;

        public int samples { get { return sampleCount; } }
        public int channels { get { return channelCount; } }
        public int frequency { get { return sampleRate; } }
        public float length { get { return sampleRate > 0 ? (float)sampleCount / sampleRate : 0f; } }

        /// <summary>
        /// The stream argument has no effect here, and a clip always keeps its samples in memory;
        /// in Unity it makes the created clip a streamed one.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            var clip = new AudioClip();
            clip.name = name;
            clip.sampleCount = lengthSamples;
            clip.channelCount = channels;
            clip.sampleRate = frequency;
            return clip;
        }

        // Sample data (all channels interleaved), read and written from offsetSamples, wrapping at the clip's end.
        float[] data;
        public bool GetData(float[] buffer, int offsetSamples)
        {
            int n = sampleCount * channelCount;
            if (n == 0) return false;
            for (int i = 0; i < buffer.Length; i++) buffer[i] = data == null ? 0f : data[(((offsetSamples * channelCount + i) % n) + n) % n];
            return true;
        }
        public bool SetData(float[] buffer, int offsetSamples)
        {
            int n = sampleCount * channelCount;
            if (n == 0) return false;
            if (data == null) data = new float[n];
            for (int i = 0; i < buffer.Length; i++) data[(((offsetSamples * channelCount + i) % n) + n) % n] = buffer[i];
            return true;
        }
    }

    // Playback is followed on Time.time: a source plays from Play until its clip's length has run (at its pitch),
    // or until Stop when it loops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public float pitch = 1f;

        bool started, paused;
        float positionAtRef, refTime;
        float oneShotsEnd = float.NegativeInfinity;

        // Playback is not part of what Instantiate copies.
        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            Stop();
        }

        public void Play()
        {
            if (clip == null) return;
            started = true;
            paused = false;
            positionAtRef = 0f;
            refTime = Time.time;
        }

        public void Stop()
        {
            started = false;
            paused = false;
            positionAtRef = 0f;
            oneShotsEnd = float.NegativeInfinity;
        }

        public void Pause()
        {
            if (!started || paused) return;
            positionAtRef = Position();
            paused = true;
        }

        public void UnPause()
        {
            if (!started || !paused) return;
            paused = false;
            refTime = Time.time;
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// volumeScale is not used here; in Unity it scales how loud this one-shot plays, on top of
        /// the source's volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || pitch == 0f) return;
            oneShotsEnd = Mathf.Max(oneShotsEnd, Time.time + clip.length / Mathf.Abs(pitch));
        }

        public bool isPlaying
        {
            get
            {
                if (Time.time < oneShotsEnd) return true;
                if (!started || paused || clip == null) return false;
                return loop || Position() < clip.length;
            }
        }

        // Playback position in seconds.
        public float time
        {
            get
            {
                if (!started || clip == null) return 0f;
                float p = Position();
                float len = clip.length;
                if (len <= 0f) return 0f;
                return loop ? p % len : Mathf.Min(p, len);
            }
            set
            {
                positionAtRef = value;
                refTime = Time.time;
            }
        }

        float Position() { return paused ? positionAtRef : positionAtRef + (Time.time - refTime) * pitch; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;

        internal static void Reset() { volume = 1f; pause = false; }

        // No sound is produced: the spectrum is silent.
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // The channel and window arguments have no effect: every entry comes back zero.
            System.Array.Clear(samples, 0, samples.Length);
        }
    }
}
