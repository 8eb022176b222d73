namespace BRITEVEX.CasinoGuard.Model
{
    /// <summary>
    /// Raid update outcomes, ordered from nothing secured to everything secured.
    /// </summary>
    public enum CasinoGuardRaidUpdateType
    {
        NotProtected, // nothing secured
        PartiallyProtected, // something secured
        FullyProtected // everything is secured
    }
}
