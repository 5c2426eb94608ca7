/// <summary>
/// Whether ads are shown in this session.
/// </summary>
public class AdsController
{
    private static AdsController instance;

    public static AdsController Instance => instance ?? (instance = new AdsController());

    public bool AdsEnabled { get; private set; } = true;

    public void DisableAds()
    {
        AdsEnabled = false;
    }
}
