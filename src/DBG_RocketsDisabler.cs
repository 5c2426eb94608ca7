/*
 * Exposes EnableRockets so a UI event can set the shared rockets flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_RocketsDisabler : MonoBehaviour
{
    public void EnableRockets(bool v)
    {
        DebuggingState.RocketsEnabled = v;
    }
}
