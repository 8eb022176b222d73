/*
 * Configures the shared paytable-icon promo repository base with the name of the paytable icon
 * this promotion looks for.
 */
using BRITEVEX.Machines.Slots.Components.Promotions.Common;

namespace BRITEVEX.Machines.Slots.Components.Promotions.GoldKnoxPromo
{
	internal class GoldKnoxPromoRepository : PaytableIconPromoRepositoryBase
	{
		private const string GoldKnoxPromotionIconName = "Gold scatter backs promo";

		public GoldKnoxPromoRepository()
			: base(GoldKnoxPromotionIconName)
		{
		}
	}
}
