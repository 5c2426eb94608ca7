/*
 * Animates a tutorial tip box on unscaled time, so it plays while the game is paused. Awake stores
 * the box's scale and collapses it to zero. Each enable restarts the clock and records the
 * anchored position. Update then drives the scale for the first 1.3 s, plus a vertical offset and
 * the continue text's alpha, from curves. Showing and hiding just toggle the object, and the
 * continue button passes the tip itself to listeners.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTipBehaviour : MonoBehaviour
{
    [SerializeField]
    private RectTransform tipBody;
    [SerializeField]
    private Text continueText;
    [SerializeField]
    private Button continueButton;

    [SerializeField]
    private AnimationCurve boxPosCurve;
    [SerializeField]
    private AnimationCurve textAlphaCurve;
    [SerializeField]
    private AnimationCurve boxScaleInitCurveX;
    [SerializeField]
    private AnimationCurve boxScaleInitCurveY;

    private float enableTime;
    private Vector3 defaultPos;
    private Vector3 defaultScale;

    private void Awake()
    {
        defaultScale = tipBody.localScale;
        // Z is kept so that only x and y grow out of zero during the opening animation.
        tipBody.localScale = new Vector3(0, 0, defaultScale.z);
    }


    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {
        enableTime = Time.unscaledTime;
        // Recorded on every enable. The boxPosCurve value is added to this y, so the box moves
        // relative to where it stood when it appeared.
        defaultPos = tipBody.anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        float timePassed = Time.unscaledTime - enableTime;

        // After 1.3 s the scale is left at the last value it was given.
        if(timePassed < 1.3f)
        {
            tipBody.localScale = new Vector3(defaultScale.x * boxScaleInitCurveX.Evaluate(timePassed),
                defaultScale.y * boxScaleInitCurveY.Evaluate(timePassed),
                defaultScale.z);
        }

        tipBody.anchoredPosition = new Vector2(tipBody.anchoredPosition.x, defaultPos.y + boxPosCurve.Evaluate(timePassed));
        Color c = continueText.color;
        c.a = textAlphaCurve.Evaluate(timePassed);
        continueText.color = c;
    }

    public void AddContinueButtonListener(Action<TutorialTipBehaviour> action)
    {
        continueButton.onClick.AddListener(() => { action(this); });
    }

    public void PlayInitAnimation()
    {
        gameObject.SetActive(true);
    }

    public void PlayDisableAnimation()
    {
        gameObject.SetActive(false);
    }
}
