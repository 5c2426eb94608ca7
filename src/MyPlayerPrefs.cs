using UnityEngine;

/// <summary>
/// The player's saved state, kept in PlayerPrefs.
/// </summary>
public static class MyPlayerPrefs
{
    private const string totalCoinsKey = "TotalCoins";
    private const string adsDisabledKey = "AdsDisabled";
    private const string currentLevelIdKey = "CurrentLevelId";
    private const string tutorialCompletedKey = "TutorialCompleted";
    private const string tutorialTipViewedKey = "TutorialTipViewed_";

    public static int GetTotalCoins()
    {
        return PlayerPrefs.GetInt(totalCoinsKey, 0);
    }

    public static void SetTotalCoins(int coins)
    {
        PlayerPrefs.SetInt(totalCoinsKey, coins);
    }

    public static void SetAdsDisabled()
    {
        PlayerPrefs.SetInt(adsDisabledKey, 1);
    }

    public static int GetCurrentLevelId()
    {
        return PlayerPrefs.GetInt(currentLevelIdKey, 1);
    }

    public static void SetTutorialCompleted()
    {
        PlayerPrefs.SetInt(tutorialCompletedKey, 1);
    }

    public static bool IsTutorialTipViewed(string tipName)
    {
        return PlayerPrefs.GetInt(tutorialTipViewedKey + tipName, 0) == 1;
    }

    public static void SetTutorialTipViewed(string tipName)
    {
        PlayerPrefs.SetInt(tutorialTipViewedKey + tipName, 1);
    }
}
