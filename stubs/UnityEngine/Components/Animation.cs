// Stand-in for the Unity engine: legacy Animation, AnimationState and AnimationClip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        float clipLength = 1f;

        // Read-only in Unity (it comes from the curves); settable here, 1 s by default.
        public float length { get { return clipLength; } set { clipLength = value; } }
    }

    // Clips are engine assets that are not there: a clip asked for by name exists with the default length. State is kept
    // per name in plain dictionaries so that a copied Animation has its own.
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        Dictionary<string, bool> playing = new Dictionary<string, bool>();
        Dictionary<string, float> timeAtRef = new Dictionary<string, float>();
        Dictionary<string, float> refTimes = new Dictionary<string, float>();
        Dictionary<string, float> speeds = new Dictionary<string, float>();

        // The default clip, played by Play().
        public AnimationClip clip;

        // Playback is not part of what Instantiate copies.
        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            playing = new Dictionary<string, bool>();
            timeAtRef = new Dictionary<string, float>();
            refTimes = new Dictionary<string, float>();
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
            if (this.clip == null) this.clip = clip;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationClip c;
            if (!clips.TryGetValue(name, out c) || c == null)
            {
                c = new AnimationClip();
                c.name = name;
                clips[name] = c;
            }
            return c;
        }

        public AnimationState this[string name] { get { GetClip(name); return new AnimationState(this, name); } }

        public bool Play()
        {
            if (clip == null) return false;
            if (!clips.ContainsKey(clip.name)) clips[clip.name] = clip;
            return Play(clip.name);
        }

        // Stops the other states; a state that is still playing is not rewound.
        public bool Play(string animation)
        {
            GetClip(animation);
            foreach (string n in new List<string>(playing.Keys)) if (n != animation) StopState(n);
            if (!IsPlaying(animation))
            {
                playing[animation] = true;
                SetTime(animation, 0f);
            }
            return true;
        }

        public void Stop() { foreach (string n in new List<string>(clips.Keys)) StopState(n); }
        public void Stop(string name) { StopState(name); }

        public bool isPlaying
        {
            get { foreach (string n in clips.Keys) if (IsPlaying(n)) return true; return false; }
        }

        // Playing from Play until the clip's length has run at the state's speed.
        public bool IsPlaying(string name)
        {
            bool on;
            if (!playing.TryGetValue(name, out on) || !on) return false;
            float t = GetTime(name);
            return t >= 0f && t < GetClip(name).length;
        }

        void StopState(string name)
        {
            playing[name] = false;
            SetTime(name, 0f);
        }

        internal float GetSpeed(string name) { float s; return speeds.TryGetValue(name, out s) ? s : 1f; }
        internal void SetSpeed(string name, float value) { SetTime(name, GetTime(name)); speeds[name] = value; }

        internal float GetTime(string name)
        {
            float t0;
            if (!timeAtRef.TryGetValue(name, out t0)) return 0f;
            bool on;
            if (!playing.TryGetValue(name, out on) || !on) return t0;
            return t0 + (Time.time - refTimes[name]) * GetSpeed(name);
        }
        internal void SetTime(string name, float value) { timeAtRef[name] = value; refTimes[name] = Time.time; }
    }

    // A view of one state of an Animation.
    public class AnimationState
    {
        readonly Animation owner;
        readonly string stateName;

        internal AnimationState(Animation owner, string name) { this.owner = owner; stateName = name; }

        public float length { get { return owner.GetClip(stateName).length; } }
        public float speed { get { return owner.GetSpeed(stateName); } set { owner.SetSpeed(stateName, value); } }
        public float time { get { return owner.GetTime(stateName); } set { owner.SetTime(stateName, value); } }
    }
}
