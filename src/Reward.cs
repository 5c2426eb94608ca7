using UnityEngine;

public abstract class Reward
{
    public int Count { get; private set; }

    public Reward Init(int count)
    {
        Count = count;
        return this;
    }

    /// <summary>
    /// The icon prefab of this kind of reward.
    /// </summary>
    public abstract GameObject GetIcon();
}
