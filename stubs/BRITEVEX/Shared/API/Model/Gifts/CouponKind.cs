// Stand-in for the framework's gift kinds (BRITEVEX.Shared.API.Model.Gifts.CouponKind): what a gift sent to a friend is.
namespace BRITEVEX.Shared.API.Model.Gifts
{
    public enum CouponKind
    {
        CollectiblesCard
    }
}
