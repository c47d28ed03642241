// Stand-in for the Unity engine: its frame loop, the one part with no equal in Unity's API. The host
// (the example or a test) calls Step or Run to play the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
        }

        internal static double time;
        internal static List<Call> invokes = new List<Call>();
        internal static List<Routine> routines = new List<Routine>();

        // Runs frames of deltaTime seconds for the given seconds of game time.
        public static void Run(float seconds, float deltaTime = 0.1f)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++)
                Step(deltaTime);
        }

        public static void Step(float deltaTime)
        {
            List<MonoBehaviour> fresh = Behaviours().Where(b => !b.awoken).ToList();
            foreach (MonoBehaviour b in fresh)
            {
                b.awoken = true;
                Send(b, "Awake");
                if (b.enabled)
                    Send(b, "OnEnable");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }

            time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
            {
                if (b.enabled && b.gameObject.activeSelf)
                    Send(b, "Update");
            }

            foreach (Call call in invokes.Where(c => c.due <= time).ToList())
            {
                if (invokes.Remove(call))
                    Send(call.owner, call.method);
            }
            foreach (Routine routine in routines.Where(r => r.due <= time).ToList())
            {
                if (!routine.owner.gameObject.activeSelf || !Advance(routine))
                    routines.Remove(routine);
            }

            foreach (NavMeshAgent agent in GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<NavMeshAgent>()).Where(a => a != null).ToList())
                agent.Move(deltaTime);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>());
        }

        internal static MethodInfo Message(MonoBehaviour behaviour, string name)
        {
            return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }

        // Calls a Unity message or an invoked method, if the behaviour has it and still lives.
        internal static void Send(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = Message(behaviour, name);
            if (method != null && !behaviour.destroyed)
            {
                try
                {
                    method.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    // Unlike Unity, which logs a script's exception and carries on, the inner
                    // exception is rethrown with its own stack, so it ends the Step and fails the
                    // calling test.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine))
                routines.Add(routine);
        }

        // Steps a coroutine to its next yield; WaitForSeconds waits that long in game time.
        static bool Advance(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return false;
            // Any other yielded value, a nested IEnumerator included, only waits for the next
            // Step, whereas Unity would wait for that nested routine to finish.
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.due = time + (wait == null ? 0 : wait.seconds);
            return true;
        }

        // A new scene: the old scene's objects are gone.
        internal static void Clear()
        {
            foreach (GameObject g in GameObject.all)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                    c.destroyed = true;
            }
            GameObject.all.Clear();
            invokes.Clear();
            routines.Clear();
        }
    }
}
