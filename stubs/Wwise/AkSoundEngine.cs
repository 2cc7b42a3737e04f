// Stand-in for the Wwise sound engine: events are logged by name and kept as playing until
// StopAll; Host.Render lists them.
using System.Collections.Generic;
using UnityEngine;

public enum AkCallbackType
{
}

public static class AkSoundEngine
{
    internal static readonly List<string> Playing = new List<string>();
    private static uint nextId;

    public static uint PostEvent(string eventName, GameObject gameObject)
    {
        Debug.Log("Sound: " + eventName);
        Playing.Add(eventName);
        return ++nextId;
    }

    public static void StopAll()
    {
        Debug.Log("Sound: stop all");
        Playing.Clear();
    }

    internal static void Reset()
    {
        Playing.Clear();
        nextId = 0;
    }
}
