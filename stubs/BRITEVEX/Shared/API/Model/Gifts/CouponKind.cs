// Stand-in written from the program's callers: BRITEVEX.Shared.API.Model.Gifts.CouponKind is used here but not held by this program.

namespace BRITEVEX.Shared.API.Model.Gifts
{
    public partial class CouponKind
    {
        public static global::BRITEVEX.Shared.API.Model.Gifts.CouponKind CollectiblesCard { get; set; }
    }
}
