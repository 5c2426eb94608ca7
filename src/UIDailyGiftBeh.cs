using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gift panel that pops in by growing to 120% of its scale, then settling back.
/// </summary>
public class UIDailyGiftBeh : MonoBehaviour
{
    [SerializeField]
    private Text countLabel;

    private Vector3 defaultScale;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ActivateCount(int count)
    {
        if (countLabel != null)
        {
            countLabel.text = count.ToString();
        }
        // The scale saved here is the target of the pop-in, so it must be read before being set to
        // zero, and only the first time, since a pop-in cut short leaves a smaller scale.
        if (defaultScale == Vector3.zero)
            defaultScale = gameObject.transform.localScale;
        gameObject.transform.localScale = Vector3.zero;
        // Activating the object runs OnEnable, which starts the scale effect.
        gameObject.SetActive(true);
    }


    private void OnEnable()
    {
        StartCoroutine(startEffect());
    }

    /// <summary>
    /// Grows linearly to 1.2 times the default scale over 0.4 s, then shrinks back over 0.16 s,
    /// both in unscaled time.
    /// </summary>
    IEnumerator startEffect()
    {
        float time = 0f;
        float duration = 0.4f;
        while (time < duration)
        {
            gameObject.transform.localScale = time / duration * defaultScale * 1.2f;
            time += Time.unscaledDeltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Snaps to the exact peak since the loop can stop just short of it.
        gameObject.transform.localScale = defaultScale * 1.2f;

        time = 0;
        duration = 0.16f;
        while (time < duration)
        {
            gameObject.transform.localScale = Vector3.Lerp(defaultScale * 1.2f, defaultScale, time / duration);
            time += Time.unscaledDeltaTime;
            yield return new WaitForEndOfFrame();
        }

        gameObject.transform.localScale = defaultScale;
    }
}
