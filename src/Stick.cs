using UnityEngine;

/// <summary>
/// The touch stick: while touch is off, it takes no touches.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class Stick : MonoBehaviour
{
    public static Stick Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void SetTouchActive(bool state)
    {
        GetComponent<CanvasGroup>().blocksRaycasts = state;
    }
}
