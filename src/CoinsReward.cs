using UnityEngine;

public class CoinsReward : Reward
{
    public override GameObject GetIcon()
    {
        return PrefabsLocator.Instance.CoinsIconPrefab;
    }
}
