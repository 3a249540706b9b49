using ScottGarland;

/// <summary>
/// The gem stashes whose levels UpgradeVisual shows.
/// </summary>
public class GemUpgrades
{
    internal GemStash gemMidsizedStash = new GemStash();
    internal GemStash gemLargeStash = new GemStash();
}

public class GemStash
{
    BigInteger level;

    /// <summary>
    /// Current level of the stash.
    /// </summary>
    internal BigInteger Curr()
    {
        return level;
    }
}
