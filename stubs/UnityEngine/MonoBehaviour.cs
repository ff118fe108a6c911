// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions (plain stand-in: EngineHost sends the messages and resumes coroutines once per frame on virtual time).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enableSent, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName);
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, methodName); }

        public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object waitFor;
        internal double resumeAt;
        internal int lastFrame;
        internal bool done;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Unlike Unity's, this class does not implement IEnumerator; it offers only keepWaiting.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
