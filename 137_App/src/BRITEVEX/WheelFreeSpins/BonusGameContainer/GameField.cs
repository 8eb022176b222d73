namespace BRITEVEX.WheelFreeSpins.BonusGameContainer
{
    /// <summary>
    /// The four game fields (reel sets) a free-spins reward can make active, numbered as the server's activeZones
    /// name them (1 to 4, as the two-wheel story bonus's GameFields are).
    /// </summary>
    public enum GameField
    {
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4
    }
}
