public class PlayerExpController
{
    private static PlayerExpController instance;

    public static PlayerExpController Instance => instance ?? (instance = new PlayerExpController());

    /// <summary>
    /// The current level's base target over the first level's: 100 + 25 for each level past the
    /// first, over 100.
    /// </summary>
    public float CurrentLevelComplexityMult => (100 + 25 * (MyPlayerPrefs.GetCurrentLevelId() - 1)) / 100f;
}
