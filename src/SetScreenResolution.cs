/*
 * Forces windowed mode at ScreenResolution on Awake; the int casts truncate fractional values.
 */
using UnityEngine;


public class SetScreenResolution : MonoBehaviour
{
    public Vector2 ScreenResolution = new Vector2(1280, 720);
    private void Awake()
    {
        Screen.fullScreen = false;
        Screen.SetResolution((int)ScreenResolution.x, (int)ScreenResolution.y, false);
    }
}
