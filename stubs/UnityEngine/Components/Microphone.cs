// Stand-in for the Unity engine: Microphone with one device that records silence in real time.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Microphone
    {
        const string DeviceName = "Stand-in Microphone";

        static AudioClip recording;
        static bool looping;
        static readonly Stopwatch clock = new Stopwatch();

        internal static void Reset() { recording = null; clock.Reset(); }

        public static string[] devices { get { return new[] { DeviceName }; } }

        // deviceName null or "" means the default device.
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (!Known(deviceName)) return null;
            recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            looping = loop;
            clock.Restart();
            return recording;
        }

        public static void End(string deviceName)
        {
            if (!Known(deviceName)) return;
            recording = null;
            clock.Reset();
        }

        public static bool IsRecording(string deviceName)
        {
            if (!Known(deviceName) || recording == null) return false;
            return looping || Elapsed() < recording.samples;
        }

        // The sample position in the recording clip: it grows with real time, wraps when looping, and stops at the end
        // otherwise.
        public static int GetPosition(string deviceName)
        {
            if (!Known(deviceName) || recording == null || recording.samples <= 0) return 0;
            long pos = Elapsed();
            if (looping) return (int)(pos % recording.samples);
            return (int)System.Math.Min(pos, recording.samples);
        }

        static long Elapsed() { return (long)(clock.Elapsed.TotalSeconds * recording.frequency); }
        static bool Known(string deviceName) { return string.IsNullOrEmpty(deviceName) || deviceName == DeviceName; }
    }
}
