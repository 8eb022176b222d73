namespace BRITEVEX.LevelRushRally.API.ViewContracts.Data
{
    /// <summary>
    /// The podium of a rally milestone's card: a usual one, or the last milestone's (Sigillum, which 060's card calls
    /// Last). In the rally's view data namespace, which both 125's milestone data builder and 060's card reach.
    /// </summary>
    public enum PodiumType
    {
        Usual,
        Sigillum,
        Last = Sigillum
    }
}
