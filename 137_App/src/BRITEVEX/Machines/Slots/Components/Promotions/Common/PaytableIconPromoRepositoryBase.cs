// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.Common.PaytableIconPromoRepositoryBase is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.Common
{
    public partial class PaytableIconPromoRepositoryBase
    {
        public PaytableIconPromoRepositoryBase() { }
        public PaytableIconPromoRepositoryBase(string goldKnoxPromotionIconName) { }
        public virtual bool PromoEnabled { get; set; }
    }
}
