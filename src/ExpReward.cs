using UnityEngine;

public class ExpReward : Reward
{
    public override GameObject GetIcon()
    {
        return PrefabsLocator.Instance.ExpIconPrefab;
    }
}
