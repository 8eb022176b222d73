/*
 * Lists dashes deeplink targets; None has the value 0, which is the enum's default.
 */
namespace BRITEVEX.Dashes
{
    public enum DashesDeeplink
    {
        None,
        DashMaxOffer,
        Rewards,
    }
}
