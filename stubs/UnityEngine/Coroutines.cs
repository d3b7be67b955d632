// Stand-in for Unity's coroutines and their yield instructions: Coroutine, WaitForSeconds, WaitUntil.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// <summary>Waits for seconds of game time: timeScale 0 holds it.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Checked every frame until the predicate holds.</summary>
    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        bool stopped;
        object waiting;
        int frame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Runs the body to its next yield.</summary>
        internal void Resume()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || stopped || !owner.alive || !owner.gameObject.activeInHierarchy)
            {
                Stop();
                return;
            }
            waiting = routine.Current;
            frame = Time.frameCount;
            if (waiting is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
        }

        internal void Tick()
        {
            if (stopped || Time.frameCount <= frame) return;
            if (!owner.alive) Stop();
            else if (waiting is WaitForSeconds ? Time.time >= resumeAt : waiting is not WaitUntil until || until.predicate()) Resume();
        }

        internal void Stop()
        {
            stopped = true;
            Engine.Forget(this);
        }
    }
}
