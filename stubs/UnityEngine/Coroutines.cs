// Stands in for Unity's coroutine and Invoke scheduling: Coroutine, YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame, and the queue that EngineLoop.Frame resumes on the loop's clock.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool finished;
        // What it waits for: a frame after afterFrame, the clock at resumeAt, the end of a frame, or another coroutine.
        internal int afterFrame;
        internal double resumeAt;
        internal bool atEndOfFrame;
        internal Coroutine waitingFor;

        internal Coroutine()
        {
        }
    }

    internal static class Coroutines
    {
        // Allows for float steps adding up to a little less than a wait.
        private const double Epsilon = 1e-5;

        private sealed class PendingInvoke
        {
            public MonoBehaviour target;
            public string methodName;
            public double dueAt;
            public int afterFrame;
        }

        private static readonly List<Coroutine> running = new List<Coroutine>();
        private static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

        // Runs the routine at once up to its first yield, as Unity does.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, routine = routine };
            running.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch
            {
                Finish(c);
                throw;
            }
            if (!more)
            {
                Finish(c);
                return;
            }
            c.afterFrame = EngineLoop.frameCount;
            c.resumeAt = 0;
            c.atEndOfFrame = false;
            c.waitingFor = null;
            switch (c.routine.Current)
            {
                case WaitForSeconds wait:
                    c.resumeAt = EngineLoop.clock + wait.seconds;
                    break;
                case WaitForEndOfFrame _:
                    c.atEndOfFrame = true;
                    break;
                case Coroutine other:
                    c.waitingFor = other;
                    break;
                case IEnumerator nested:
                    c.waitingFor = Start(c.owner, nested);
                    break;
            }
        }

        private static void Finish(Coroutine c)
        {
            c.finished = true;
            running.Remove(c);
        }

        internal static void Stop(Coroutine c)
        {
            if (c is not null)
            {
                Finish(c);
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.owner == owner && ReferenceEquals(c.routine, routine))
                {
                    Finish(c);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (ReferenceEquals(c.owner, owner))
                {
                    Finish(c);
                }
            }
        }

        // Coroutines whose wait is over (not those waiting for the end of the frame).
        internal static void RunDue()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!c.finished && !c.atEndOfFrame && EngineLoop.frameCount > c.afterFrame
                    && EngineLoop.clock + Epsilon >= c.resumeAt && (c.waitingFor is null || c.waitingFor.finished))
                {
                    Step(c);
                }
            }
        }

        internal static void RunEndOfFrame()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!c.finished && c.atEndOfFrame)
                {
                    Step(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time)
        {
            invokes.Add(new PendingInvoke
            {
                target = target,
                methodName = methodName,
                dueAt = EngineLoop.clock + time,
                afterFrame = EngineLoop.frameCount
            });
        }

        internal static void RunInvokes()
        {
            foreach (PendingInvoke invoke in invokes.ToArray())
            {
                if (EngineLoop.frameCount > invoke.afterFrame && EngineLoop.clock + Epsilon >= invoke.dueAt)
                {
                    invokes.Remove(invoke);
                    if (!invoke.target.isDestroyed)
                    {
                        LifeCycle.CallByName(invoke.target, invoke.methodName);
                    }
                }
            }
        }

        // A destroyed script keeps no coroutines and no pending Invoke.
        internal static void Forget(MonoBehaviour owner)
        {
            StopAll(owner);
            invokes.RemoveAll(i => ReferenceEquals(i.target, owner));
        }

        internal static void Clear()
        {
            foreach (Coroutine c in running)
            {
                c.finished = true;
            }
            running.Clear();
            invokes.Clear();
        }
    }
}
