/*
 * When enabled, it sets the shared debugging bath type to t4 and leaves the engines unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_BathBeh4 : MonoBehaviour
{
    void Start()
    { }

    void Update()
    { }

    void OnEnable()
    {
        DebuggingState.CurrentBathType = DebuggingState.BathType.t4;
    }
}
