/*
 * Scene tests for the menu and the debug controls. They cover the coin and ad-disable buttons, the
 * bath switcher, the rocket toggle, the sliders with their labels, the debug text and the menu
 * tabs. Each test drives the controls through StandIn.Click or by setting the value, then checks
 * both the stored state and what is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuAndDebugTests : SceneTest
{
    [Fact]
    public void AddCoinButtonStoresOneMoreCoinAndRedrawsTheMenuTotal()
    {
        MyPlayerPrefs.SetTotalCoins(5);
        MenuScene m = Scenes.BuildMenu();
        StandIn.Frame();
        Assert.Equal("5", m.CoinsLabel.text);
        StandIn.Click(m.AddCoinButton);
        // The stored total and the menu label must both update at once.
        Assert.Equal(6, MyPlayerPrefs.GetTotalCoins());
        Assert.Equal("6", m.CoinsLabel.text);
    }

    [Fact]
    public void DisableAdsButtonStoresTheFlagAndTurnsAdsOff()
    {
        MenuScene m = Scenes.BuildMenu();
        StandIn.Frame();
        StandIn.Click(m.DisableAdsButton);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsDisabled"));
        Assert.False(AdsController.Instance.AdsEnabled);
    }

    [Fact]
    public void BathButtonsLeaveOneBathActiveAndTheLastEnabledSetsTheBathType()
    {
        GameScene g = Scenes.BuildGame();
        StandIn.Frame();
        StandIn.Click(g.BathButtons[1]);
        // Only the clicked bath stays active, and its index selects the bath type.
        Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(g.Baths, b => b.activeSelf));
        Assert.Equal(DebuggingState.BathType.t2, DebuggingState.CurrentBathType);
        Assert.Same(g.Baths[1].transform, DebuggingState.Engines[0].transform.parent);
        StandIn.Click(g.BathButtons[3]);
        Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(g.Baths, b => b.activeSelf));
        Assert.Equal(DebuggingState.BathType.t4, DebuggingState.CurrentBathType);
        // After the second click, the engine is still parented under bath 1.
        Assert.Same(g.Baths[1].transform, DebuggingState.Engines[0].transform.parent);
    }

    [Fact]
    public void RocketsSwitchStopsAndRestartsTheSpawner()
    {
        GameScene g = BuildGameWithTipsViewed();
        g.RocketsToggle.isOn = false;
        // With the toggle off, no rocket may arrive within 8 seconds.
        Assert.False(Run(8, () => Rockets.Count > 0));
        g.RocketsToggle.isOn = true;
        // With the toggle back on, a rocket must appear within 0.1 seconds.
        Assert.True(Run(0.1f, () => Rockets.Count > 0));
    }

    [Fact]
    public void SlidersShowTheirValueAndSetTurnSpeedAndVibration()
    {
        GameScene g = BuildGameWithTipsViewed();
        StandIn.Frame();
        Assert.Equal(GameGlobalParams.DefaultRocketTurnSpeed.ToString(), g.TurnSpeedLabel.text);
        Assert.Equal(GameGlobalParams.DefaultRocketSpeed.ToString(), g.RocketSpeedLabel.text);
        Assert.Equal("1000", g.VibrationLabel.text);

        g.TurnSpeedSlider.value = 30;
        g.RocketSpeedSlider.value = 6;
        g.VibrationSlider.value = 2.5f;
        Assert.Equal("30", g.TurnSpeedLabel.text);
        Assert.Equal("6", g.RocketSpeedLabel.text);
        Assert.Equal("2.5", g.VibrationLabel.text);
        // A slider value of 2.5 shows as "2.5" but is stored as a duration of 2.
        Assert.Equal(2, DebuggingState.VibrationDurationMsec);

        Assert.True(Run(5, () => Rockets.Count > 0));
        Transform rocket = Rockets[0].transform;
        // Turns the rocket 90 degrees off its course, so its next frame is a full turn step.
        rocket.rotation = Quaternion.Euler(0, 0, rocket.rotation.eulerAngles.z + 90);
        Vector3 heading = rocket.up;
        StandIn.Frame();
        // A turn speed of 30 gives a turn of about 30/60 degrees in one frame.
        Assert.Equal(30f / 60, Vector3.Angle(heading, rocket.up), 1);
    }

    [Fact]
    public void WriteTextAddsALineToTheDebugText()
    {
        GameScene g = Scenes.BuildGame();
        DebuggingState.WriteText("one");
        DebuggingState.WriteText("two");
        // Each call appends its text followed by a newline.
        Assert.Equal("one\ntwo\n", g.DebugText.text);
    }

    [Fact]
    public void ChosenTabGoesOnTopWithItsButtonHidden()
    {
        MenuScene m = Scenes.BuildMenu();
        StandIn.Frame();
        StandIn.Click(m.TabButtons[1]);
        // The chosen tab's body moves to sibling index 2, the last of three, and only its own
        // button is hidden.
        Assert.Equal(2, m.TabBodies[1].GetSiblingIndex());
        Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(m.TabButtons, b => b.gameObject.activeSelf));
        StandIn.Click(m.TabButtons[0]);
        Assert.Equal(2, m.TabBodies[0].GetSiblingIndex());
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(m.TabButtons, b => b.gameObject.activeSelf));
    }
}
