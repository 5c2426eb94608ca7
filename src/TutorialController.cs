/*
 * Runs a one-time tutorial as a coroutine that shows tips in the order oxygen, bubbles, ocean,
 * sharks, skipping any already marked viewed in MyPlayerPrefs. Showing a tip freezes
 * Time.timeScale, disables Stick touch input and fades in a dim background. The coroutine waits
 * until the tip's continue button clears activeTip, then marks that tip viewed. Bubble and shark
 * tips are placed on a target found inside a screen rectangle, which is polled until one appears.
 * Two callbacks let other code react before sharks spawn and when the final tip is dismissed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    [SerializeField]
    private Image backgr;
    [SerializeField]
    private TutorialTipBehaviour oxygenTip;
    [SerializeField]
    private TutorialTipBehaviour sharksTip;
    [SerializeField]
    private TutorialTipBehaviour coinsTip;
    [SerializeField]
    private TutorialTipBehaviour bubblesTip;
    [SerializeField]
    private TutorialTipBehaviour oceanTip;

    /// <summary>
    /// These hold single callbacks: each Add* call replaces the previous one. The defaults are
    /// no-ops, so invoking them before anything is registered does nothing.
    /// </summary>
    private Action tutorialEndListener = () => { };
    private Action readyToSharksSpawnEventListener = () => { };

    public enum TipName {
        oxygenTip,
        sharksTip,
        coinsTip,
        bubblesTip,
        oceanTip
    }

    private Dictionary<TipName, TutorialTipBehaviour> tips;

    private float defaultTimeScale;
    private float defaultBackAlpha;
    private TutorialTipBehaviour activeTip;
    private Coroutine backAlphaChangeCorout;

    // Use this for initialization
    void Awake()
    {
        backgr.gameObject.SetActive(false);
        defaultTimeScale = Time.timeScale;

        tips = new Dictionary<TipName, TutorialTipBehaviour>()
        {
            {TipName.oxygenTip, oxygenTip },
            {TipName.coinsTip, coinsTip },
            {TipName.bubblesTip, bubblesTip },
            {TipName.oceanTip, oceanTip },
            {TipName.sharksTip, sharksTip },
        };


        foreach (KeyValuePair<TipName, TutorialTipBehaviour> pair in tips)
        {
            pair.Value.gameObject.SetActive(false);
            // Shared dismissal handler. It fades the background out, hides the tip, restores the
            // time scale saved in ActivateTip and clears activeTip, which releases the coroutine's
            // wait loop.
            pair.Value.AddContinueButtonListener((TutorialTipBehaviour self) =>
            {
                setBackgroundActive(false);
                self.PlayDisableAnimation();
                Time.timeScale = defaultTimeScale;
                activeTip = null;

                // Dismissing the sharks tip ends the tutorial: completion is saved and this object
                // is destroyed after a 2 second delay.
                if (self == sharksTip)
                {
                    MyPlayerPrefs.SetTutorialCompleted();
                    Destroy(gameObject,2);
                    tutorialEndListener();
                }

                Stick.Instance.SetTouchActive(true);
            });
        }
    }


    // Use this for initialization
    void Start()
    {
        // Read in Start, after Awake, so the background's authored alpha becomes the fade-in
        // target.
        defaultBackAlpha = backgr.color.a;

        StartCoroutine(tutorialLifeCycle());
    }

    IEnumerator tutorialLifeCycle()
    {
        yield return new WaitForSeconds(3f);

        if (!MyPlayerPrefs.IsTutorialTipViewed(TipName.oxygenTip.ToString()))
        {
            ActivateTip(TipName.oxygenTip);
            // WaitForEndOfFrame still resumes while timeScale is 0, so this loop keeps polling
            // while the tip has the game frozen.
            while(activeTip != null)
            {
                yield return new WaitForEndOfFrame();
            }

            MyPlayerPrefs.SetTutorialTipViewed(TipName.oxygenTip.ToString());
        }

        if (!MyPlayerPrefs.IsTutorialTipViewed(TipName.bubblesTip.ToString()))
        {
            // The search rectangle is given as screen fractions. On a 1000x500 screen, x spans
            // about 172 to 828 and y spans 25 to 382.
            float minX = 0.17220002f * Screen.width;
            float minY = Screen.height * 0.05f;

            Rect bubbleDetectionRect = new Rect(minX, minY
                , Screen.width * 0.8278f - minX, Screen.height * 0.764f - minY);

            Vector3? bubblePos = GameStates.Instance.GetBubblePosInScreenRect(bubbleDetectionRect);
            while (!bubblePos.HasValue)
            {
                // Searches again only every 15 frames rather than every frame.
                for (int i = 0; i < 15; ++i)
                    yield return new WaitForEndOfFrame();
                bubblePos = GameStates.Instance.GetBubblePosInScreenRect(bubbleDetectionRect);
            }

            bubblesTip.transform.position = bubblePos.Value;
            ActivateTip(TipName.bubblesTip);

            while (activeTip != null)
            {
                yield return new WaitForEndOfFrame();
            }

            MyPlayerPrefs.SetTutorialTipViewed(TipName.bubblesTip.ToString());
        }

        if (!MyPlayerPrefs.IsTutorialTipViewed(TipName.oceanTip.ToString()))
        {
            ActivateTip(TipName.oceanTip);
            while (activeTip != null)
            {
                yield return new WaitForEndOfFrame();
            }

            MyPlayerPrefs.SetTutorialTipViewed(TipName.oceanTip.ToString());
        }

        // Runs whether or not the sharks tip was already seen, so the listener is always called
        // before the shark search.
        readyToSharksSpawnEventListener();

        if (!MyPlayerPrefs.IsTutorialTipViewed(TipName.sharksTip.ToString()))
        {
            float minX = 0.05f * Screen.width;
            float minY = 0.077f * Screen.height;

            Rect sharksDetectionRect = new Rect(minX
                , minY
                , Screen.width * 0.63f - minX
                , Screen.height * 0.865f - minY);

            Vector3? sharkPos = RocketSpawner.Instance.GetRocketPosInScreenRect(sharksDetectionRect);
            while (!sharkPos.HasValue)
            {
                for (int i = 0; i < 30; ++i)
                    yield return new WaitForEndOfFrame();

                sharkPos = RocketSpawner.Instance.GetRocketPosInScreenRect(sharksDetectionRect);
            }

            sharksTip.transform.position = sharkPos.Value;
            ActivateTip(TipName.sharksTip);
            while (activeTip != null)
            {
                yield return new WaitForEndOfFrame();
            }

            MyPlayerPrefs.SetTutorialTipViewed(TipName.sharksTip.ToString());
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stopping the running fade first keeps a fade-in and a fade-out from fighting over the alpha.
    /// </summary>
    void setBackgroundActive(bool state)
    {
        if (backAlphaChangeCorout != null)
            StopCoroutine(backAlphaChangeCorout);
        
        backAlphaChangeCorout = StartCoroutine(backAlphaChange(state));
    }

    /// <summary>
    /// Uses unscaled time because tips run with timeScale at 0. At 3 alpha per second, fading from
    /// 0 to 1 takes about 0.33 s. The final assignments snap away the last step's overshoot.
    /// </summary>
    IEnumerator backAlphaChange(bool increase)
    {
        float speed = 3f;
        if (!increase)
        {
            while (backgr.color.a > 0)
            {
                yield return new WaitForEndOfFrame();
                Color c = backgr.color;
                c.a -= Time.unscaledDeltaTime * speed;
                backgr.color = c;
            }
            Color c_ = backgr.color;
            c_.a = 0;
            backgr.color = c_;
            backgr.gameObject.SetActive(false);
        }
        else
        {
            backgr.gameObject.SetActive(true);
            while(backgr.color.a < defaultBackAlpha)
            {
                yield return new WaitForEndOfFrame();
                Color c = backgr.color;
                c.a += Time.unscaledDeltaTime * speed;
                backgr.color = c;
            }
            Color c_ = backgr.color;
            c_.a = defaultBackAlpha;
            backgr.color = c_;
        }
    }

    void ActivateTip(TipName name)
    {
        Stick.Instance.SetTouchActive(false);
        setBackgroundActive(true);
        activeTip = tips[name];
        // Recaptured for each tip, so dismissal restores the scale that was in effect when that
        // tip appeared.
        defaultTimeScale = Time.timeScale;
        Time.timeScale = 0;
        tips[name].PlayInitAnimation();
    }

    public void AddTutorialEndListener(Action action)
    {
        tutorialEndListener = action;
    }

    public void AddReadyToSharksSpawnEventListener(Action action)
    {
        readyToSharksSpawnEventListener = action;
    }
}
