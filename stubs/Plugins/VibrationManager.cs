// Stand-in for the phone's vibrator plug-in. There is no vibrator here: a vibration is printed.
using UnityEngine;

public static class VibrationManager
{
    public static void Vibrate(long milliseconds) => Debug.Log("Vibrate " + milliseconds + " ms");
}
