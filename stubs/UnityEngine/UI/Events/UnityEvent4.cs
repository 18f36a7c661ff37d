// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0, T1, T2, T3>.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0, T1, T2, T3> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (Delegate call in PrepareInvoke())
                ((UnityAction<T0, T1, T2, T3>) call)(arg0, arg1, arg2, arg3);
        }
    }
}
