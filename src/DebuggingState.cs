/*
 * Static settings shared by the debug scripts: bath type, engines array, rockets flag and
 * vibration duration.
 */
using UnityEngine;
using UnityEngine.UI;

public static class DebuggingState
{
    public enum BathType
    {
        t1,
        t2,
        t3,
        t4,
    }

    public static BathType CurrentBathType;
    public static GameObject[] Engines;

    public static bool RocketsEnabled = true;

    public static int VibrationDurationMsec = 1000;

    public static void WriteText(string t)
    {
        // Appends t and a newline to the Text on the object named DEBUG_TEXT_00.
        GameObject tg = GameObject.Find("DEBUG_TEXT_00");
        Text text = tg.GetComponent<Text>();
        text.text = text.text + t + "\n";
    }
}
