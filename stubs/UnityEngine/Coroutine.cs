// Stand-in for the Unity engine (coroutines and yield instructions): not the engine itself, only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Something a coroutine can wait on; it resumes once KeepWaiting turns false.</summary>
    internal interface IYieldWait { bool KeepWaiting { get; } }

    public class YieldInstruction : IYieldWait
    {
        internal virtual bool KeepWaiting { get { return false; } }
        bool IYieldWait.KeepWaiting { get { return KeepWaiting; } }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        private readonly float until;
        /// <summary>
        /// The deadline is fixed when the object is built, so a cached instance yielded a second
        /// time after its deadline does not wait; Unity starts the wait each time the object is
        /// yielded.
        /// </summary>
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
        internal override bool KeepWaiting { get { return Time.time < until; } }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        internal override bool KeepWaiting { get { return !isDone; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Update, EndOfFrame }

        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingOn;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal override bool KeepWaiting { get { return !finished; } }

        internal void Stop()
        {
            finished = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Resumes the routine if what it waits on is over; runs it to its next yield.</summary>
        internal void Step(Phase phase)
        {
            if (finished) return;
            if (waitingOn != null)
            {
                if (waitingOn is WaitForEndOfFrame) { if (phase != Phase.EndOfFrame) return; }
                else if (phase == Phase.EndOfFrame || yieldFrame == Time.frameCount) return;
                else if (waitingOn is IYieldWait && ((IYieldWait)waitingOn).KeepWaiting) return;
                waitingOn = null;
            }
            while (!finished)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object current = top.Current;
                var nested = current as IEnumerator;
                if (nested != null) { stack.Push(nested); continue; }
                waitingOn = current ?? NextFrame;
                yieldFrame = Time.frameCount;
                return;
            }
        }
        private int yieldFrame;
        private static readonly object NextFrame = new object();
    }
}
