namespace BRITEVEX.AdventuresJackpot.API.Enum
{
    /// <summary>
    /// Where the jackpot wheel was started from; a wheel started from a scene gets the chapter's background.
    /// </summary>
    public enum LaunchSource
    {
        Gameplay,
        SlotMachine,
        Map,
        Scene
    }
}
