/*
 * Adds one more paytable icon name to the sticky wilds promotion repository's name list. The base
 * method runs first, so every name it adds is kept.
 */
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LovePandaStickyWildPromo
{
	internal class LovePandaStickyWildsPromotionRepository : StickyWildsPromotionRepository
	{
		private const string StickyWildWithMultiplierPromoIconName = "Sticky Wild X";

		protected override void SetStickyPromoIconNames()
		{
			base.SetStickyPromoIconNames();
			StickyPromoIconNames.Add(StickyWildWithMultiplierPromoIconName);
		}
	}
}
