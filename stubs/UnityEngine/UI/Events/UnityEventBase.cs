// Stand-in for Unity's UnityEngine.Events.UnityEventBase: the runtime listener list shared by the
// UnityEvent classes. There are no persistent (inspector) listeners: no scene is loaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        protected void AddCall(Delegate call)
        {
            if (call != null)
                m_Calls.Add(call);
        }

        protected void RemoveCall(Delegate call)
        {
            if (call == null)
                return;
            // Like Unity, every registration of the same target and method is removed.
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        /// <summary>Listeners added or removed while the event runs take effect at the next call.</summary>
        protected Delegate[] PrepareInvoke()
        {
            return m_Calls.ToArray();
        }
    }
}
