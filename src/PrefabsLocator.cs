using UnityEngine;

public class PrefabsLocator : MonoBehaviour
{
    public static PrefabsLocator Instance { get; private set; }

    [SerializeField]
    private GameObject rewardIconPrefab;
    [SerializeField]
    private GameObject expIconPrefab;
    [SerializeField]
    private GameObject coinsIconPrefab;

    public GameObject ExpIconPrefab => expIconPrefab;
    public GameObject CoinsIconPrefab => coinsIconPrefab;

    void Awake()
    {
        Instance = this;
    }

    public RewardIconBeh GetNewRewardIconBeh(RectTransform parent)
    {
        return Instantiate(rewardIconPrefab, parent).GetComponent<RewardIconBeh>();
    }
}
