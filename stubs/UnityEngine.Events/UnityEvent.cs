// Stand-in for the Unity engine's UnityEngine.Events: an exception in a listener is logged and the
// others still run.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized]
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        /// <summary>
        /// This stub keeps no persistent listeners, so every listener is cleared, while Unity's
        /// RemoveAllListeners removes only those added from script.
        /// </summary>
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray())
            {
                try
                {
                    listener();
                }
                catch (Exception e)
                {
                    World.LogException(e);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized]
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToArray())
            {
                try
                {
                    listener(arg0);
                }
                catch (Exception e)
                {
                    World.LogException(e);
                }
            }
        }
    }
}
