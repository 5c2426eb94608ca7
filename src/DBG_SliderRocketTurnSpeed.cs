/*
 * Debug slider that shows the rocket turn speed and writes each new value straight into the shared
 * GameGlobalParams field.
 */
using UnityEngine;

public class DBG_SliderRocketTurnSpeed : DBG_Slider
{
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    protected override void onValueChanged(float value)
    {
        GameGlobalParams.DefaultRocketTurnSpeed = value;
    }

    protected override float getValue()
    {
        return GameGlobalParams.DefaultRocketTurnSpeed;
    }
}
