// Stand-in for the loyalty program's status (BRITEVEX.Trs.API.Model.Loyalty.LoyaltyStatus): the player's tier.
namespace BRITEVEX.Trs.API.Model.Loyalty
{
    public enum LoyaltyStatus
    {
        None = 0,
        Basic,
        Bronze,
        Silver,
        Gold,
        Platinum,
        Diamond,
        RoyalDiamond,
        BlackDiamond,
        Star,
        Sapphire
    }
}
