/*
 * Fades a GameObject in and out by changing its CanvasGroup alpha each frame toward a serialized
 * on/off target. SetActive flips the target, reactivates the object when turning on, and restarts
 * the activation timer. Update then lowers alpha and deactivates the object once it reaches zero.
 * When on, it holds alpha at zero for a delay and then raises it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


//===========================
//Класс для плавного включения и выключения объекта при помощи CanvasGroup.
//===========================
[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupSwitcher : MonoBehaviour
{
    CanvasGroup cg;
    [SerializeField]
    private bool state;

    /// <summary>
    /// At 0.66 alpha per second, a full fade between 0 and 1 takes about 1.5 seconds.
    /// </summary>
    const float fadeSpeed = 0.66f;
    const float fadeInDelay = 1.33f;
    private float defaultAlpha;
    private float timeSinceActivation;

    private void Awake()
    {
    }

    void Start()
    {
        cg = GetComponent<CanvasGroup>();
        if (cg == null)
            throw new Exception();

        defaultAlpha = 1;
    }
    void Update()
    {
        if (!state)
        {
            if (cg.alpha > 0)
            {
                cg.alpha -= fadeSpeed * Time.deltaTime;
            }
            if (cg.alpha <= 0)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            // Until 1.33 s have passed since the last SetActive(true), alpha is pinned at zero.
            // The timer also starts at zero, so an object that starts on gets the same delay.
            if (timeSinceActivation < fadeInDelay)
            {
                cg.alpha = 0;
            }
            else if (cg.alpha < defaultAlpha)
            {
                cg.alpha += fadeSpeed * Time.deltaTime;
                if(cg.alpha >= defaultAlpha)
                {
                    // Set just past defaultAlpha so the check above fails and no further
                    // increments happen.
                    cg.alpha = defaultAlpha + 0.01f;
                }
            }
        }

        timeSinceActivation += Time.deltaTime;
    }

    public void SetActive(bool state_)
    {
        if (state == state_)
            return;

        state = state_;

        if (state)
            gameObject.SetActive(true);

        timeSinceActivation = 0;
    }
}
