// Stand-in for the Unity engine: coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Update, Fixed, EndOfFrame }
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string methodName;
        object waiting;
        float waitUntil;
        bool realtime;
        int yieldFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }
        internal void Stop() { done = true; stack.Clear(); owner.coroutines.Remove(this); }

        internal void Resume(Phase phase)
        {
            if (done) return;
            // As in Unity, what was yielded in this frame's Update part is checked from the next frame on.
            if (phase == Phase.Update && Time.frameCount == yieldFrame) return;
            if (!Ready(phase)) return;
            Step();
        }

        bool Ready(Phase phase)
        {
            switch (waiting)
            {
                case null: return phase == Phase.Update;
                case WaitForSeconds _: return phase == Phase.Update && (realtime ? Time.realtimeSinceStartup : Time.time) >= waitUntil;
                case WaitForSecondsRealtime _: return phase == Phase.Update && Time.realtimeSinceStartup >= waitUntil;
                case WaitForFixedUpdate _: return phase == Phase.Fixed;
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
                case CustomYieldInstruction cy: return phase == Phase.Update && !cy.keepWaiting;
                case Coroutine other: return phase == Phase.Update && other.done;
                case AsyncOperation op: return phase == Phase.Update && op.isDone;
                default: return phase == Phase.Update;
            }
        }

        // Runs the routine until its next yield; a nested IEnumerator runs at once, in the same frame.
        internal void Step()
        {
            waiting = null;
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waiting = current;
                yieldFrame = Time.frameCount;
                if (current is WaitForSeconds w) { waitUntil = Time.time + w.seconds; realtime = false; }
                else if (current is WaitForSecondsRealtime r) waitUntil = Time.realtimeSinceStartup + r.waitTime;
                else if (current is WaitForEndOfFrame) Engine.WaitEndOfFrame(this);
                else if (current is CustomYieldInstruction cy && !cy.keepWaiting) { waiting = null; }
                return;
            }
            if (!done) { done = true; owner.coroutines.Remove(this); }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        readonly float until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    /// <summary>
    /// Unlike Unity's AsyncOperation, this one has no completed event, so callers can only poll
    /// isDone or yield it.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool finished;
        public bool isDone { get { return finished; } }
        /// <summary>
        /// Only 0 or 1 here, whereas Unity reports fractions while loading.
        /// </summary>
        public float progress { get { return finished ? 1f : 0f; } }
        public bool allowSceneActivation = true;
        public int priority;
    }
}
