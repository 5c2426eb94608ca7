/*
 * A chest button that passes itself to a registered select callback when clicked. ShowRewards
 * hides the click prompt, locks the button and plays the chest animation, and the animation's open
 * event then places reward icons. Init resets the element so it can be used again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectableRewardElement : MonoBehaviour
{
    [SerializeField]
    private Button mainButton;
    [SerializeField]
    private ChestButtonBehaviour chestAnim;
    [SerializeField]
    private List<RectTransform> rewardsSpots;
    [SerializeField]
    private RectTransform spotsContainer;
    [SerializeField]
    private Text clickTextLabel;

    private Action<SelectableRewardElement> onSelectAction;
    /// <summary>
    /// Starts as a no-op so the open event does nothing until ShowRewards replaces it. The Start
    /// subscription reads this field at call time, so the replacement takes effect.
    /// </summary>
    private Action onChestOpened = () => { };

    private List<RewardIconBeh> icons = new List<RewardIconBeh>();

    // Use this for initialization
    void Start()
    {
        mainButton.onClick.AddListener(() => { if (onSelectAction != null) onSelectAction(this); });
        chestAnim.OnOpenAnimation += () => onChestOpened();
    }

    public void Init()
    {
        mainButton.interactable = true;
        icons.Clear();
        clickTextLabel.gameObject.SetActive(true);
        spotsContainer.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetOnSelectAction(Action<SelectableRewardElement> action)
    {
        onSelectAction = action;
    }

    public void ShowRewards(List<Reward> rews, Action onAnimation)
    {
        clickTextLabel.gameObject.SetActive(false);
        spotsContainer.gameObject.SetActive(true);

        mainButton.interactable = false;

        chestAnim.PlayAnim();

        onChestOpened = () =>
        {
            int index = 0;
            rews.ForEach((rew) =>
            {
                // Only the first reward gets an icon, placed in rewardsSpots[0]. After it, index
                // becomes 1, so later rewards fail this check.
                if (index == 0)
                {
                    RewardIconBeh iconBeh = PrefabsLocator.Instance.GetNewRewardIconBeh(rewardsSpots[index]);
                    iconBeh.Init(rew);
                    iconBeh.transform.localPosition = Vector3.zero;
                    index++;
                    icons.Add(iconBeh);
                }
            });
        };
        // Invoked right after the animation starts, not when it opens.
        onAnimation();
    }

    public void DisableButton()
    {
        mainButton.gameObject.SetActive(false);
    }

    public void SetSelectedState()
    {
    }

    public void SetNotSelectedState()
    {
    }
}
