using System.Collections.Generic;

public class LevelData
{
    public float Target { get; }
    public List<Reward> WonRewards { get; }
    public List<Reward> LostRewards { get; }
    public int LevelNumber { get; }
    public float Multiplier { get; }

    public LevelData(float target, List<Reward> wonRewards, List<Reward> lostRewards, int levelNumber, float multiplier)
    {
        Target = target;
        WonRewards = wonRewards;
        LostRewards = lostRewards;
        LevelNumber = levelNumber;
        Multiplier = multiplier;
    }
}
