/*
 * Base for debug sliders: Start shows getValue in the label, then each slider change updates the
 * label and passes the new value to onValueChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class DBG_Slider : MonoBehaviour
{
    [SerializeField]
    private Text valueLabel;
    private Slider slider;

    // Use this for initialization
    protected virtual void Start()
    {
        slider = GetComponent<Slider>();
        valueLabel.text = getValue().ToString();
        slider.onValueChanged.AddListener((float value) => 
        {
            valueLabel.text = value.ToString();
            onValueChanged(value);
        });
    }

    // Update is called once per frame
    protected virtual void Update()
    {
    }

    protected virtual void onValueChanged(float value)
    {}

    protected virtual float getValue()
    {
        // Subclasses override this; the base label starts at 0.
        return 0;
    }
}
