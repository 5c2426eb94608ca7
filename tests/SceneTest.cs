using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        StandIn.NewScene();
        PlayerPrefs.DeleteAll();
        DebuggingState.RocketsEnabled = true;
        GameGlobalParams.DefaultRocketTurnSpeed = 67.85715f;
    }

    protected static List<GameObject> Rockets => RocketSpawner.Instance.rocketList;

    /// <summary>
    /// Runs frames for the seconds of real time, or until the condition holds; tells whether it did.
    /// </summary>
    protected static bool Run(float seconds, Func<bool> until = null)
    {
        for (float end = Time.unscaledTime + seconds; Time.unscaledTime < end;)
        {
            StandIn.Frame();
            if (until != null && until())
                return true;
        }
        return false;
    }

    protected static GameScene BuildGameWithTipsViewed()
    {
        foreach (TutorialController.TipName name in Enum.GetValues(typeof(TutorialController.TipName)))
            MyPlayerPrefs.SetTutorialTipViewed(name.ToString());
        return Scenes.BuildGame();
    }
}
