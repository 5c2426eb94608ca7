/*
 * Shows an oxygen level as a fill fraction on a progress bar, with a warning sprite and text while
 * the fraction is below 0.2. RenderLevel compares each fraction with the one before it, so sprite
 * and text change only when the 0.2 line is crossed. A separate indicator object is toggled on its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;

public class OxygenLevelRenderer : MonoBehaviour
{
    [SerializeField]
    private Image progressBar;
    [SerializeField]
    private GameObject additionalCylinderIndicator;

    private const float lowLevelValue = 0.2f;
    [SerializeField]
    private Sprite normalBarSprite;
    [SerializeField]
    private Sprite lowValueBarSprite;
    [SerializeField]
    private Text lowO2Text;
    /// <summary>
    /// Starts at 1 so that the first render below 0.2 counts as a crossing.
    /// </summary>
    float previousLevelValue = 1;


    // Use this for initialization
    void Start()
    {
        lowO2Text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RenderLevel(float levelValue, float max)
    {
        float newFillValue = levelValue / max;

        progressBar.fillAmount = newFillValue;

        // For example, a previous value of 0.25 and a new value of 0.15 switches to the low look.
        // A value of exactly 0.2 on either side matches neither branch and leaves the look
        // unchanged.
        if(previousLevelValue > lowLevelValue && newFillValue < lowLevelValue)
        {
            progressBar.sprite = lowValueBarSprite;
            lowO2Text.gameObject.SetActive(true);
        }
        else if(previousLevelValue < lowLevelValue && newFillValue > lowLevelValue)
        {
            progressBar.sprite = normalBarSprite;
            lowO2Text.gameObject.SetActive(false);
        }

        previousLevelValue = newFillValue;
    }

    public void SetAdditionalCylinderIndicatorActive(bool state)
    {
        additionalCylinderIndicator.SetActive(state);
    }
}
