// Stand-in for Unity's UnityEngine.Events (plain stand-in: run-time listeners only, called in the order added).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            calls.Clear();
        }

        internal void Add(Delegate call)
        {
            calls.Add(call);
        }

        internal void Remove(Delegate call)
        {
            calls.RemoveAll(c => c.Equals(call));
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            foreach (Delegate c in calls.ToArray()) ((UnityAction)c)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate c in calls.ToArray()) ((UnityAction<T0>)c)(arg0);
        }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate c in calls.ToArray()) ((UnityAction<T0, T1>)c)(arg0, arg1);
        }
    }
}
