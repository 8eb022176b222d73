/*
 * Lists reward kinds; Unknown is -1, so Free is 0, Purchasable 1 and Progressive 2.
 */
namespace BRITEVEX.DashPoints.API.Enum
{
    public enum DashPointsRewardType
    {
        Unknown = -1,
        Free,
        Purchasable,
        Progressive,
    }
}
