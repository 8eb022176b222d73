/*
 * Resolves the sticky scatter promo's two icon ids, a special scatter and a sticked wild, by their
 * paytable names from the start game response. The promo counts as enabled only when both names
 * were found. Spin responses are ignored.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    internal class StickyScatterPromoRepository : IPromotionRepository
    {
        /// <summary>
        /// Both ids start at -1, meaning not found, and stay at -1 unless Initialize finds the
        /// icon.
        /// </summary>
        public int PromotionSpecialScatterIconId = -1;
        public int PromotionStickedWildIconId = -1;
        private const string PromotionSpecialScatterIconName = "Sticky Scatter Promo Special Scatter";
        private const string PromotionStickedWildIconName = "Sticky Scatter Promo Sticked Wild";

        public bool PromoEnabled => PromotionSpecialScatterIconId >= 0 && PromotionStickedWildIconId >= 0;

        public void Initialize(StartGameResponseEx response)
        {
            // Without a paytable both ids stay at -1, so PromoEnabled is false.
            if (response.PayTable == null) return;

            NrePayTable scatterIcon = response.PayTable.GetIconByName(PromotionSpecialScatterIconName);
            if (scatterIcon != null) PromotionSpecialScatterIconId = scatterIcon.id;

            NrePayTable wildIcon = response.PayTable.GetIconByName(PromotionStickedWildIconName);
            if (wildIcon != null) PromotionStickedWildIconId = wildIcon.id;
        }

        public void SetResponse(SpinResponseEx response)
        {
        }
    }
}
