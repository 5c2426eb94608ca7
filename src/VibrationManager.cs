using UnityEngine;

public class VibrationManager
{
    private static VibrationManager instance;

    public static VibrationManager Instance => instance ?? (instance = new VibrationManager());

    public void Vibrate(int milliseconds)
    {
        // The device is the engine stand-in's; it records the vibration.
        StandIn.Vibrate(milliseconds);
    }
}
