/*
 * Points the shared paytable-icon promo repository base at the paytable icon named by the string
 * passed to it.
 */
using BRITEVEX.Machines.Slots.Components.Promotions.Common;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LetMagicHappenPromo
{
	internal class LetMagicHappenPromoRepository : PaytableIconPromoRepositoryBase
	{
		public LetMagicHappenPromoRepository() 
			: base("empty promo icon")
		{
		}
	}
}
