/*
 * Scene tests for the game screen, covering the tutorial tip sequence, rocket spawning and homing,
 * rocket speed and mirroring, rocket collisions, delayed detonation, drifting decorations, the
 * timer and the oxygen bar. Each test builds a scene and advances it with Run and StandIn.Frame,
 * then checks the scene objects. Most tests start from BuildGameWithTipsViewed so that no tutorial
 * pause holds back the rockets. Several then set DebuggingState.RocketsEnabled to false and move
 * one rocket by hand, so that only that rocket's behaviour is measured.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TutorialController.TipName;

public class GameScreenTests : SceneTest
{
    /// <summary>
    /// Returns the first tip whose GameObject is active, or null when every tip is hidden.
    /// </summary>
    static TutorialTipBehaviour openTip(GameScene g)
    {
        return new List<TutorialTipBehaviour>(g.Tips.Values).Find(t => t.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a 2 by 2 rectangle centred on the point, e.g. (5, 7) gives x 4 to 6 and y 6 to 8, for
    /// checking what lies under a tip.
    /// </summary>
    static Rect around(Vector3 point)
    {
        return new Rect(point.x - 1, point.y - 1, 2, 2);
    }

    [Fact]
    public void TutorialShowsEachTipInOrderWithTimeFrozenUntilItsContinue()
    {
        GameScene g = Scenes.BuildGame();
        // Run returns false here, so no tip may open in the first 2.9 seconds.
        Assert.False(Run(2.9f, () => openTip(g) != null));
        // Tells whether the stick's CanvasGroup blocks raycasts, which is how the test sees
        // whether touch input is on.
        bool touch() => Stick.Instance.GetComponent<CanvasGroup>().blocksRaycasts;

        // The tips must come in this order, each within 60 seconds of the previous one being
        // closed.
        foreach (TutorialController.TipName name in new[] { oxygenTip, bubblesTip, oceanTip, sharksTip })
        {
            Assert.True(Run(60, () => openTip(g) != null));
            // The open tip must be this name's tip, which is how the order is checked.
            Assert.Same(g.Tips[name], openTip(g));
            Assert.Equal(0, Time.timeScale);
            Assert.True(g.TutorialBackground.gameObject.activeSelf);
            Assert.False(touch());
            // The bubbles tip must sit over a bubble, and the sharks tip below must sit over a
            // rocket.
            if (name == bubblesTip)
                Assert.NotNull(GameStates.Instance.GetBubblePosInScreenRect(around(g.Tips[name].transform.position)));
            if (name == sharksTip)
                Assert.NotNull(RocketSpawner.Instance.GetRocketPosInScreenRect(around(g.Tips[name].transform.position)));
            // The viewed flag must stay unset while the tip is open.
            Assert.False(MyPlayerPrefs.IsTutorialTipViewed(name.ToString()));

            StandIn.Click(g.TipButtons[name]);
            Assert.False(g.Tips[name].gameObject.activeSelf);
            Assert.Equal(1, Time.timeScale);
            Assert.True(touch());
            // The flag is checked only after one more frame.
            StandIn.Frame();
            Assert.True(MyPlayerPrefs.IsTutorialTipViewed(name.ToString()));
        }

        // After all four tips, the completion flag is stored as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
        // The background must be gone within a second, while the controller object still exists
        // until somewhere between 1 and 2.1 seconds.
        Run(1);
        Assert.False(g.TutorialBackground.gameObject.activeSelf);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<TutorialController>());
        Run(1.1f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<TutorialController>());
    }

    [Fact]
    public void ViewedTipsAreNotShownAgainAndRocketsStillCome()
    {
        GameScene g = BuildGameWithTipsViewed();
        // The wait stops at the first tip or rocket, and the next assert requires that it was a
        // rocket.
        Assert.True(Run(10, () => openTip(g) != null || Rockets.Count > 0));
        Assert.Null(openTip(g));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpawnedRocketsHomeOnTheShipAndAHitExplodesThereAndStopsTheTimer()
    {
        GameScene g = BuildGameWithTipsViewed();
        Vector3 ship = UnityEngine.Object.FindObjectOfType<ShipMoving>().transform.position;
        // The first rocket must arrive between 2.9 and 3.9 seconds after the start.
        Assert.False(Run(2.9f, () => Rockets.Count > 0));
        Assert.True(Run(1, () => Rockets.Count > 0));
        Transform rocket = Rockets[0].transform;
        Assert.Same(RocketSpawner.Instance.transform, rocket.parent);
        float distance = Vector3.Distance(ship, rocket.position);
        Run(0.5f);
        // The rocket must close more than 1.5 units in half a second.
        Assert.True(Vector3.Distance(ship, rocket.position) < distance - 1.5f);

        // The timer's total becoming positive marks the hit that stops the timer.
        Assert.True(Run(10, () => g.Timer.TotalTime > 0));
        Assert.DoesNotContain(rocket.gameObject, Rockets);
        // The explosion must sit exactly at the ship's starting position.
        Assert.Equal(ship, GameObject.Find("Explosion(Clone)").transform.position);
        string stoppedAt = g.TimerLabel.text;
        Run(2);
        Assert.Equal(stoppedAt, g.TimerLabel.text);
    }

    [Fact]
    public void RocketsSpeedUpByTheirDistanceAheadOfTheShipAndFlipAtTheVertical()
    {
        BuildGameWithTipsViewed();
        Assert.True(Run(5, () => Rockets.Count > 0));
        // Stops further spawning so that Rockets[0] stays the only rocket measured.
        DebuggingState.RocketsEnabled = false;
        Transform rocket = Rockets[0].transform;

        // Places the rocket and faces it up, lets one frame pass, then returns the distance
        // covered in the frame after that.
        float step(Vector3 at)
        {
            rocket.position = at;
            rocket.rotation = Quaternion.identity;
            StandIn.Frame();
            Vector3 before = rocket.position;
            StandIn.Frame();
            return Vector3.Distance(before, rocket.position);
        }
        // The ship heads up: 30 units ahead gives 30 / 3 times the default speed, 1 unit the floor of 0.93.
        Assert.Equal(GameGlobalParams.DefaultRocketSpeed * 10 / 60, step(new Vector3(0, 30)), 0.01);
        Assert.Equal(GameGlobalParams.DefaultRocketSpeed * 0.93f / 60, step(new Vector3(0, 1)), 0.001);

        // Turning from 45 to -45 degrees mirrors the sprite to a scale of -1, and turning back
        // restores 1.
        rocket.position = new Vector3(0, 30);
        rocket.rotation = Quaternion.Euler(0, 0, 45);
        StandIn.Frame();
        rocket.rotation = Quaternion.Euler(0, 0, -45);
        StandIn.Frame();
        Assert.Equal(-1, rocket.localScale.x);
        rocket.rotation = Quaternion.Euler(0, 0, 45);
        StandIn.Frame();
        Assert.Equal(1, rocket.localScale.x);
    }

    [Fact]
    public void RocketsThatMeetBecomeDriftingWrecksWithEveryRocketNearThem()
    {
        BuildGameWithTipsViewed();
        // Each new rocket is parked 60 units further along x, so the rockets cannot meet before
        // the test moves them.
        for (int i = 0; i < 3; i++)
        {
            Assert.True(Run(5, () => Rockets.Count > i));
            Rockets[i].transform.position = new Vector3(60 * (i + 1), 0);
        }
        DebuggingState.RocketsEnabled = false;
        List<GameObject> three = new List<GameObject>(Rockets);
        // The three rockets are placed within 0.3 units of one another, so one frame is enough for
        // all three to collide.
        three[0].transform.position = new Vector3(40, 40);
        three[1].transform.position = new Vector3(40.2f, 40);
        three[2].transform.position = new Vector3(40.1f, 40.3f);

        StandIn.Frame();
        Assert.Empty(Rockets);
        Assert.All(three, r => Assert.False(r.activeSelf));
        // A single vibration of 20 is recorded for the whole collision.
        Assert.Equal(new[] { 20 }, StandIn.Vibrations);
        Transform wreck = GameObject.Find("Wreck(Clone)").transform;
        Vector3 wreckAt = wreck.position;
        Run(0.5f);
        // The wreck must move more than a unit in half a second.
        Assert.True(Vector3.Distance(wreckAt, wreck.position) > 1);
    }

    [Fact]
    public void DelayedDetonateExplodesTheRocketAndItsOffScreenAlertGoes()
    {
        GameScene g = BuildGameWithTipsViewed();
        Assert.True(Run(5, () => Rockets.Count > 0));
        DebuggingState.RocketsEnabled = false;
        GameObject rocket = Rockets[0];
        // At (60, 0) the rocket is off screen, so the first alert must show.
        rocket.transform.position = new Vector3(60, 0);
        StandIn.Frame();
        Assert.True(g.Alerts.GetChild(0).gameObject.activeSelf);

        rocket.GetComponent<RocketBehavior>().DelayedDetonate(1);
        // With a 1 second delay, the rocket must still be listed at 0.9 seconds and gone by 1.1
        // seconds.
        Run(0.9f);
        Assert.Contains(rocket, Rockets);
        Run(0.2f);
        Assert.Empty(Rockets);
        Assert.Equal(rocket.transform.position, GameObject.Find("Explosion(Clone)").transform.position);
        Assert.False(g.Alerts.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void DecorationsDriftAlongTheirLeftAndComeBackAheadOnceTooFar()
    {
        // The tips are not marked as viewed here, and no tip opens this early.
        Scenes.BuildGame();
        StandIn.Frame();
        Transform fishes = GameObject.Find("Fishes(Clone)").transform;
        Transform whale = GameObject.Find("Whale(Clone)").transform;
        // The ship heads up from the origin.
        Assert.InRange(fishes.position.y, 12, 33);
        Assert.InRange(whale.position.y, 13, 77);
        float x = fishes.position.x;
        for (int i = 0; i < 60; i++)
            StandIn.Frame();
        // Sixty frames move the fishes exactly one unit left.
        Assert.Equal(x - 1, fishes.position.x, 3);

        // At -34 and -85 the decorations stay put, while at -36 and -87 they are placed ahead
        // again within their y bands.
        fishes.position = new Vector3(-34, 0);
        whale.position = new Vector3(-85, 0);
        StandIn.Frame();
        Assert.True(fishes.position.x < -33);
        Assert.True(whale.position.x < -84);
        fishes.position = new Vector3(-36, 0);
        whale.position = new Vector3(-87, 0);
        StandIn.Frame();
        Assert.InRange(fishes.position.y, 12, 33);
        Assert.InRange(whale.position.y, 13, 77);

        // After the ship moves to x 100, the whale is placed again near that x.
        UnityEngine.Object.FindObjectOfType<ShipMoving>().transform.position = new Vector3(100, 0);
        StandIn.Frame();
        Assert.InRange(whale.position.x, 99, 101);
    }

    [Fact]
    public void TimerShowsMinutesAndSecondsPausesStopsAndGoesOnAfterRevive()
    {
        // Spawning is disabled before the build, so no hit stops the timer.
        DebuggingState.RocketsEnabled = false;
        GameScene g = BuildGameWithTipsViewed();
        // 61.5 seconds shows as "1:01".
        Run(61.5f);
        Assert.Equal("1:01", g.TimerLabel.text);

        g.Timer.onPause();
        Assert.Equal(0, Time.timeScale);
        // Time spent paused or after the game end is not counted, so 1.1 seconds after the revive
        // the label shows "1:02".
        Run(2);
        g.Timer.onUnpause();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("1:01", g.TimerLabel.text);

        g.Timer.onGameEnd();
        Run(3);
        Assert.Equal("1:01", g.TimerLabel.text);
        g.Timer.OnRevive();
        Run(1.1f);
        Assert.Equal("1:02", g.TimerLabel.text);
    }

    [Fact]
    public void OxygenBarFillsByLevelAndWarnsOnlyWhenCrossingAFifth()
    {
        GameScene g = Scenes.BuildGame();
        StandIn.Frame();
        OxygenLevelRenderer oxygen = UnityEngine.Object.FindObjectOfType<OxygenLevelRenderer>();

        // A level of 15 out of 60 fills a quarter of the bar.
        oxygen.RenderLevel(15, 60);
        Assert.Equal(0.25f, g.OxygenBar.fillAmount);
        Assert.Equal("NormalBar", g.OxygenBar.sprite.name);
        Assert.False(g.LowO2Text.gameObject.activeSelf);
        // 6 out of 60 is below a fifth (12), so the bar turns low and the warning shows.
        oxygen.RenderLevel(6, 60);
        Assert.Equal("LowBar", g.OxygenBar.sprite.name);
        Assert.True(g.LowO2Text.gameObject.activeSelf);
        // 9 out of 60 is still below a fifth, so the warning stays on.
        oxygen.RenderLevel(9, 60);
        Assert.True(g.LowO2Text.gameObject.activeSelf);
        oxygen.RenderLevel(30, 60);
        Assert.Equal("NormalBar", g.OxygenBar.sprite.name);
        Assert.False(g.LowO2Text.gameObject.activeSelf);

        oxygen.SetAdditionalCylinderIndicatorActive(false);
        Assert.False(g.CylinderIndicator.activeSelf);
    }
}
