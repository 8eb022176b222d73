/*
 * Binds the shared paytable-icon promo repository base to the paytable icon name used by this
 * promotion. The initialize component checks its PromoEnabled before injecting anything.
 */
using Monosyne.Content;
using BRITEVEX.AutofacExtensions.Collections;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Promotions.Common;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania
{
	internal class JackpotJonesGameManiaPromoRepository : PaytableIconPromoRepositoryBase
	{
		public JackpotJonesGameManiaPromoRepository() 
			: base("Jackpot Jones Game Mania")
		{
		}
	}
}
