/*
 * When enabled, it records bath type t2 and this object's engines array in the shared debugging
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_BathBeh2 : MonoBehaviour
{
    [SerializeField]
    private GameObject[] engines;

    void Start()
    { }

    void Update()
    { }

    void OnEnable()
    {
        DebuggingState.CurrentBathType = DebuggingState.BathType.t2;
        DebuggingState.Engines = engines;
    }
}
