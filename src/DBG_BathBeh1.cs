/*
 * When enabled, it records bath type t1 and this object's engines array in the shared debugging
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_BathBeh1 : MonoBehaviour
{
    [SerializeField]
    private GameObject[] engines;

    void Start()
    { }

    void Update()
    { }

    void OnEnable()
    {
        DebuggingState.CurrentBathType = DebuggingState.BathType.t1;
        DebuggingState.Engines = engines;
    }
}
