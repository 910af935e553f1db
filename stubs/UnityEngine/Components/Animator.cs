// Stand-in for the Unity engine: Animator (parameters, Play, current state), AnimatorStateInfo, StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
    // No controller asset exists, so every parameter name is accepted and kept, and every state is one second long.
    public class Animator : Behaviour
    {
        internal const float StateLength = 1f;

        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> triggers = new Dictionary<string, bool>();

        string stateName = "";
        float stateTimeAtRef;   // state time (seconds of the clip) at refTime
        float refTime;          // Time.time when stateTimeAtRef was taken
        float animatorSpeed = 1f;

        // A copy made by Instantiate starts from the controller's defaults: no parameters set, no state played.
        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            bools = new Dictionary<string, bool>();
            ints = new Dictionary<string, int>();
            floats = new Dictionary<string, float>();
            triggers = new Dictionary<string, bool>();
            stateName = "";
            stateTimeAtRef = refTime = 0f;
        }

        public float speed
        {
            get { return animatorSpeed; }
            set { Rebase(); animatorSpeed = value; }
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name)
        {
            bool v;
            if (bools.TryGetValue(name, out v)) return v;
            return triggers.TryGetValue(name, out v) && v;
        }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
        // No state machine consumes a trigger, so it stays set until ResetTrigger; GetBool reads it.
        public void SetTrigger(string name) { triggers[name] = true; }
        public void ResetTrigger(string name) { triggers[name] = false; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName ?? "";
            refTime = Time.time;
            stateTimeAtRef = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * StateLength;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(stateName, StateTime() / StateLength, StateLength);
        }

        float StateTime() { return stateTimeAtRef + (Time.time - refTime) * animatorSpeed; }
        void Rebase() { stateTimeAtRef = StateTime(); refTime = Time.time; }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        readonly float normalized, stateLength;

        internal AnimatorStateInfo(string name, float normalizedTime, float length)
        {
            this.name = name; normalized = normalizedTime; stateLength = length;
        }

        // Takes the state name, or the full path "Layer.State".
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(this.name)) return false;
            return name == this.name || name.EndsWith("." + this.name);
        }
        public float normalizedTime { get { return normalized; } }
        public float length { get { return stateLength; } }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
