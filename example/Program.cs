using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part. It builds the game scene, runs it at 60 frames a second,
/// presses what a player would press, then does the same with the menu scene, and prints what the
/// screen shows each time it changes.
/// </summary>
public static class Program
{
    static readonly List<(string label, Func<string> read)> watched = new List<(string, Func<string>)>();
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static void Main()
    {
        UnityEngine.Random.InitState(3);
        PlayerPrefs.DeleteAll();

        Console.WriteLine("== Game scene");
        GameScene g = Scenes.BuildGame();
        Func<TutorialTipBehaviour> openTip = () => new List<TutorialTipBehaviour>(g.Tips.Values).Find(t => t.gameObject.activeSelf);
        watch("timer", () => g.TimerLabel.text);
        watch("time scale", () => Time.timeScale.ToString());
        watch("tip", () => openTip() == null ? "none" : openTip().gameObject.name + " at " + openTip().transform.position);
        watch("background", () => g.TutorialBackground.gameObject.activeSelf ? "dimmed" : "clear");
        watch("touch", () => Stick.Instance.GetComponent<CanvasGroup>().blocksRaycasts ? "on" : "off");
        watch("tutorial", () => UnityEngine.Object.FindObjectOfType<TutorialController>() == null ? "removed" : "running");
        watch("rockets", () => RocketSpawner.Instance.rocketList.Count.ToString());
        watch("off-screen alerts", () => activeChildren(g.Alerts).ToString());
        watch("explosion", () => GameObject.Find("Explosion(Clone)")?.transform.position.ToString() ?? "none");
        watch("wreck", () => GameObject.Find("Wreck(Clone)")?.transform.position.ToString() ?? "none");
        watch("device vibrations", () => "[" + string.Join(", ", StandIn.Vibrations) + "] ms");
        watch("run", () => g.Timer.TotalTime > 0 ? "DEFEAT, timer stopped at " + g.TimerLabel.text : "playing");
        watch("fishes", () => roughPosition("Fishes(Clone)"));
        watch("whale", () => roughPosition("Whale(Clone)"));
        watch("bath", () => DebuggingState.CurrentBathType + ", active: " + string.Join(" ", Array.ConvertAll(Array.FindAll(g.Baths, b => b.activeSelf), b => b.name)));
        watch("rockets enabled", () => DebuggingState.RocketsEnabled.ToString());
        watch("turn speed label", () => g.TurnSpeedLabel.text);
        watch("rocket speed label", () => g.RocketSpeedLabel.text);
        watch("vibration label", () => g.VibrationLabel.text);
        watch("rocket turn speed", () => GameGlobalParams.DefaultRocketTurnSpeed.ToString());
        watch("vibration duration", () => DebuggingState.VibrationDurationMsec + " ms");

        run(1);
        press(g.BathButtons[2]);
        press(g.BathButtons[1]);
        Console.WriteLine("drag the sliders");
        g.TurnSpeedSlider.value = 90;
        g.RocketSpeedSlider.value = 6;
        g.VibrationSlider.value = 2.5f;
        show();

        for (int i = 0; i < 4; i++)
        {
            if (i == 3)
            {
                Console.WriteLine("tap the rockets switch off");
                g.RocketsToggle.isOn = false;
                run(5);
                Console.WriteLine("tap the rockets switch on");
                g.RocketsToggle.isOn = true;
            }
            run(60, () => openTip() != null);
            run(1);
            press(g.TipButtons[(TutorialController.TipName)Enum.Parse(typeof(TutorialController.TipName), openTip().gameObject.name)]);
        }

        run(120, () => g.Timer.TotalTime > 0);
        run(3);

        Console.WriteLine();
        Console.WriteLine("== Menu scene");
        StandIn.NewScene();
        watched.Clear();
        shown.Clear();
        MenuScene m = Scenes.BuildMenu();
        watch("coins", () => m.CoinsLabel.text);
        watch("ads", () => AdsController.Instance.AdsEnabled ? "on" : "off");
        watch("tab on top", () => m.TabBodies[0].parent.GetChild(2).gameObject.name);
        watch("tab buttons shown", () => string.Join(" ", Array.ConvertAll(Array.FindAll(m.TabButtons, b => b.gameObject.activeSelf), b => b.gameObject.name)));
        run(0.1f);
        press(m.AddCoinButton);
        press(m.AddCoinButton);
        press(m.DisableAdsButton);
        foreach (int i in new[] { 1, 2, 0 })
            press(m.TabButtons[i]);
    }

    static void watch(string label, Func<string> read)
    {
        watched.Add((label, read));
    }

    static void show()
    {
        foreach (var (label, read) in watched)
        {
            string value = read();
            if (!shown.TryGetValue(label, out string old) || old != value)
                Console.WriteLine($"[{Time.unscaledTime,6:0.00} s] {label}: {value}");
            shown[label] = value;
        }
    }

    static void run(float seconds, Func<bool> until = null)
    {
        for (float end = Time.unscaledTime + seconds; Time.unscaledTime < end && (until == null || !until());)
        {
            StandIn.Frame();
            show();
        }
    }

    static void press(Button button)
    {
        Console.WriteLine("press " + button.gameObject.name);
        StandIn.Click(button);
        show();
    }

    static int activeChildren(Transform t)
    {
        int count = 0;
        for (int i = 0; i < t.childCount; i++)
            count += t.GetChild(i).gameObject.activeSelf ? 1 : 0;
        return count;
    }

    static string roughPosition(string name)
    {
        GameObject g = GameObject.Find(name);
        return g == null ? "none" : $"near ({(int)Math.Round(g.transform.position.x / 10) * 10}, {(int)Math.Round(g.transform.position.y / 10) * 10})";
    }
}
