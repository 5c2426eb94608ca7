using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The components and classes that the rest of the game calls, called as that code would.
/// </summary>
public class CallTests : SceneTest
{
    [Fact]
    public void CanvasGroupSwitcherHoldsThePanelHiddenThenFadesItInAndOut()
    {
        GameObject panel = Scenes.Node("Panel", null);
        panel.SetActive(false);
        CanvasGroupSwitcher switcher = panel.AddComponent<CanvasGroupSwitcher>();
        CanvasGroup group = panel.GetComponent<CanvasGroup>();

        switcher.SetActive(true);
        Assert.True(panel.activeSelf);
        Run(1.3f);
        Assert.Equal(0, group.alpha);
        switcher.SetActive(true);
        Run(1.7f);
        Assert.Equal(1, group.alpha);

        switcher.SetActive(false);
        Run(1.4f);
        Assert.True(panel.activeSelf);
        Run(0.2f);
        Assert.False(panel.activeSelf);

        switcher.SetActive(true);
        Run(0.5f);
        switcher.SetActive(false);
        StandIn.Frame();
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void CustomSliderSetsTheInnerBarWidth()
    {
        GameObject bar = Scenes.Node("Bar", null);
        RectTransform inner = (RectTransform)Scenes.Node("Inner", bar.transform).transform;
        Scenes.Add<UICustomSlider>(bar, "innerProgressBar", inner, "barMaxWidth", 300f).SetValue(0.5f);
        Assert.Equal(150, inner.sizeDelta.x);
    }

    [Fact]
    public void DailyGiftShowsTheCountAndPopsTo120PercentThenSettles()
    {
        GameObject gift = Scenes.Node("Gift", null);
        gift.SetActive(false);
        Text count = Scenes.Label("Count", gift.transform, "");
        Scenes.Add<UIDailyGiftBeh>(gift, "countLabel", count).ActivateCount(5);
        Assert.Equal("5", count.text);

        float peak = 0;
        Run(0.7f, () => (peak = Math.Max(peak, gift.transform.localScale.x)) < 0);
        Assert.Equal(1.2f, peak, 3);
        Assert.Equal(1, gift.transform.localScale.x);

        for (int i = 0; i < 2; i++)
        {
            gift.SetActive(false);
            gift.GetComponent<UIDailyGiftBeh>().ActivateCount(6);
            Run(0.2f);
        }
        Run(0.7f);
        Assert.Equal(1, gift.transform.localScale.x);
    }

    [Fact]
    public void RewardChestReportsItsSelectionThenOpensOnceAndShowsTheFirstReward()
    {
        Scenes.BuildMenu();
        GameObject element = Scenes.Node("RewardElement", null);
        element.SetActive(false);
        Button button = Scenes.Add<Button>(Scenes.Node("Button", element.transform));
        GameObject chest = Scenes.Node("Chest", element.transform);
        ChestButtonBehaviour chestAnim = Scenes.Add<ChestButtonBehaviour>(chest, "chestImage", Scenes.Add<Image>(chest), "openedChestSprite", new Sprite());
        RectTransform spots = (RectTransform)Scenes.Node("Spots", element.transform).transform;
        RectTransform spot = (RectTransform)Scenes.Node("Spot", spots).transform;
        spot.position = new Vector3(100, 50);
        Text clickText = Scenes.Label("ClickText", element.transform, "Tap");
        SelectableRewardElement reward = Scenes.Add<SelectableRewardElement>(element, "mainButton", button, "chestAnim", chestAnim,
            "rewardsSpots", new List<RectTransform> { spot }, "spotsContainer", spots, "clickTextLabel", clickText);
        element.SetActive(true);
        reward.Init();
        StandIn.Frame();

        SelectableRewardElement selected = null;
        reward.SetOnSelectAction(e => selected = e);
        StandIn.Click(button);
        Assert.Same(reward, selected);

        List<Reward> rewards = LevelsGenerator.Instance.GetCurrentLevelData().WonRewards;
        reward.ShowRewards(rewards, () => { });
        Assert.False(button.interactable);
        Assert.False(clickText.gameObject.activeSelf);
        Assert.Equal(0, spot.childCount);
        Run(0.6f);
        Transform icon = spot.GetChild(0);
        Assert.Equal(rewards[0].Count.ToString(), icon.GetChild(0).GetComponent<Text>().text);
        Transform expIcon = GameObject.Find("ExpIcon(Clone)").transform;
        Assert.Same(icon, expIcon.parent);
        Assert.Equal(icon.GetChild(1).position, expIcon.position);
        selected = null;
        StandIn.Click(button);
        Assert.Null(selected);

        reward.Init();
        Assert.True(button.interactable);
        Assert.True(clickText.gameObject.activeSelf);
        Assert.False(spots.gameObject.activeSelf);
    }

    [Fact]
    public void EventsRunCallbacksInOrderAndUnsubscribeRemovesOneOccurrence()
    {
        BaseEvent<int> e = new BaseEvent<int>();
        List<string> calls = new List<string>();
        Action<int> a = x => calls.Add("a" + x);
        EventSubscription first = e.Subscribe(a);
        e.Subscribe(x => calls.Add("b" + x));
        e.Subscribe(a);
        e.Publish(1);
        first.Unsubscribe();
        e.Publish(2);
        Assert.Equal(new[] { "a1", "b1", "a1", "b2", "a2" }, calls);
    }

    [Fact]
    public void LevelsGrowTheirTargetAndRewardsWithTheLevel()
    {
        LevelData first = LevelsGenerator.Instance.GetCurrentLevelData();
        Assert.Equal(1, first.LevelNumber);
        Assert.Equal(100, first.Target);
        Assert.IsType<ExpReward>(first.WonRewards[0]);
        Assert.InRange(first.WonRewards[0].Count, 10, 14);
        Assert.IsType<CoinsReward>(first.WonRewards[1]);
        Assert.InRange(first.WonRewards[1].Count, 10, 19);
        Assert.Equal(new[] { 5, 3 }, first.LostRewards.ConvertAll(r => r.Count));

        Assert.Equal(1f, LevelsGenerator.Instance.GetLevelData(10).Multiplier);
        Assert.Equal(394, LevelsGenerator.Instance.GetLevelData(12).Target);
        Assert.Equal(1.03f, LevelsGenerator.Instance.GetLevelData(17).Multiplier);

        PlayerPrefs.SetInt("CurrentLevelId", 5);
        LevelData fifth = LevelsGenerator.Instance.GetCurrentLevelData();
        Assert.Equal(200, fifth.Target);
        Assert.Equal(new[] { 10, 6 }, fifth.LostRewards.ConvertAll(r => r.Count));
    }

    [Fact]
    public void ShopPricesAndMeterConversions()
    {
        Assert.Equal(50, GameGlobalParams.ShopPrices.GetCoinsPrice(Product.Cylinder));
        Assert.Equal(1500, GameGlobalParams.ShopPrices.GetCoinsPrice(ShipSkin.Skin3));
        Assert.Null(GameGlobalParams.ShopPrices.GetCoinsPrice((Product)99));
        Assert.Null(GameGlobalParams.ShopPrices.GetCoinsPrice((ShipSkin)99));
        Assert.Equal(2.5f, GameGlobalParams.MetersToUnits(10));
        Assert.Equal(10f, GameGlobalParams.UnitsToMeters(2.5f));
    }
}
