/*
 * Raid outcomes; None is 0 and so the default value.
 */
namespace BRITEVEX.CasinoGuard.Raid.Model
{
    public enum CasinoGuardRaidType
    {
        None,
        Full,
        Failed
    }
}
