/*
 * PlayAnim starts a coroutine that pulses the transform's scale and then shows the opened sprite
 * and notifies listeners once the pulse ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the chest with a swell over 0.5 s of unscaled time, shows it open, then raises
/// OnOpenAnimation.
/// </summary>
public class ChestButtonBehaviour : MonoBehaviour
{
    [SerializeField]
    private Image chestImage;
    [SerializeField]
    private Sprite openedChestSprite;

    public event Action OnOpenAnimation;

    public void PlayAnim()
    {
        StartCoroutine(openEffect());
    }

    IEnumerator openEffect()
    {
        Vector3 defaultScale = transform.localScale;
        float time = 0f;
        float duration = 0.5f;
        while (time < duration)
        {
            // The lerp weight runs 1, 0, 1 over the pulse: at 0 s the scale is the default, at
            // 0.25 s it is 1.2 times, and at 0.5 s it is the default again.
            transform.localScale = Vector3.Lerp(defaultScale * 1.2f, defaultScale, Math.Abs(2 * time / duration - 1));
            time += Time.unscaledDeltaTime;
            yield return new WaitForEndOfFrame();
        }

        // Snaps back because the last frame of the loop lands short of time 0.5.
        transform.localScale = defaultScale;
        chestImage.sprite = openedChestSprite;
        if (OnOpenAnimation != null)
            OnOpenAnimation();
    }
}
