/*
 * Shows a value as the width of an inner bar, where a value of 1 gives barMaxWidth.
 */
using UnityEngine;

public class UICustomSlider : MonoBehaviour
{
    [SerializeField]
    private RectTransform innerProgressBar;
    [SerializeField]
    private float currentValue;
    [SerializeField]
    private float barMaxWidth;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetValue(float val)
    {
        currentValue = val;
        updateVisual();
    }

    /// <summary>
    /// Can also be run from the inspector context menu to preview the serialized currentValue. For
    /// example, 0.5 with a width of 200 gives 100.
    /// </summary>
    [ContextMenu("update")]
    void updateVisual()
    {
        innerProgressBar.sizeDelta = new Vector2(currentValue * barMaxWidth, innerProgressBar.sizeDelta.y);
    }
}
