/*
 * Posts the Wwise event named by eventName on this object at Awake.
 */
using UnityEngine;

public class WWiseBG : MonoBehaviour
{

    public string eventName = "NiceBg";

    void Awake()
    {
        AkSoundEngine.PostEvent(eventName, gameObject);
    }
}
