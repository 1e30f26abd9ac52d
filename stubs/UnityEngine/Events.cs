// Stand-in for the Unity engine (UnityEngine.dll): UnityEvent, the list of calls a button or a
// progress bar makes.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public abstract class UnityEventBase { }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Calls.Add(call);

        /// <summary>Removes the calls added with AddListener (the player wires no inspector calls where the scripts call this).</summary>
        public void RemoveAllListeners() => m_Calls.Clear();

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray()) call();
        }

        /// <summary>Instantiate copies an event rather than sharing it.</summary>
        internal UnityEvent Copy()
        {
            UnityEvent e = (UnityEvent)MemberwiseClone();
            e.m_Calls = new List<UnityAction>(m_Calls);
            return e;
        }
    }
}
