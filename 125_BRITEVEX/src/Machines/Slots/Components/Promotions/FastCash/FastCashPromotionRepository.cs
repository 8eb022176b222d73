/*
 * Reads the start-game paytable and records the ids of promotion icons found by name, which
 * FastCashPromotionIconModel then uses. PromoEnabled is true only once at least one id has been
 * stored.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions.FastCash
{
	internal class FastCashPromotionRepository : IPromotionRepository
	{
		private const string PromotionIconName = "Promo scatter backs";
		private const string AdditionalIconName = "Promo scatter backs for FS";

		public bool PromoEnabled => PromoIcons != null && PromoIcons.Length > 0;

		public int[] PromoIcons { get; private set; }

		public void Initialize(StartGameResponseEx response)
		{
			if (response.PayTable != null)
			{
				var promoIcon = response.PayTable.GetIconByName(PromotionIconName);

				if (promoIcon != null)
				{
					var additionalIcon = response.PayTable.GetIconByName(AdditionalIconName);

					// The second name is optional: when it is found, the array holds both ids with
					// the main one first; when it is not, the array holds only the main id.
					if (additionalIcon == null)
					{
						PromoIcons = new[] { promoIcon.id };
					}
					else
					{
						PromoIcons = new[] { promoIcon.id, additionalIcon.id };
					}
				}
			}
		}

		public void SetResponse(SpinResponseEx response)
		{
		}
	}
}
