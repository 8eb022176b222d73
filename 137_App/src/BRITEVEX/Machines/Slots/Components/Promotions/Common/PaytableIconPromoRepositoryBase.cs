// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.Common.PaytableIconPromoRepositoryBase
// is used here but not held by this program. A promotion repository keyed by one pay-table icon name (as the sticky-scatter
// repository beside it keys its two): the promo is on when the start response's pay table holds an icon of that name.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions.Common
{
    public partial class PaytableIconPromoRepositoryBase : IPromotionRepository
    {
        private readonly string _promotionIconName;

        public PaytableIconPromoRepositoryBase(string promotionIconName)
        {
            _promotionIconName = promotionIconName;
        }

        /// <summary>The promo icon's id in the pay table; -1 while the icon is missing.</summary>
        public int PromotionIconId { get; private set; } = -1;

        public virtual bool PromoEnabled => PromotionIconId >= 0;

        public virtual void Initialize(StartGameResponseEx response)
        {
            if (response.PayTable == null) return;

            NrePayTable icon = response.PayTable.GetIconByName(_promotionIconName);
            if (icon != null) PromotionIconId = icon.id;
        }

        public virtual void SetResponse(SpinResponseEx response)
        {
        }
    }
}
