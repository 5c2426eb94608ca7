/*
 * Debug slider whose label starts at the default rocket speed; moving it changes only the label.
 */
using UnityEngine;

public class DBG_SliderRocketSpeed : DBG_Slider
{
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    protected override void onValueChanged(float value)
    {
    }

    protected override float getValue()
    {
        return GameGlobalParams.DefaultRocketSpeed;
    }
}
