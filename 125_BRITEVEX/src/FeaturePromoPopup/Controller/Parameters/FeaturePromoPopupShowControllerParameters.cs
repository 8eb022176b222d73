/*
 * Carries the bonus that a FeaturePromoPopupShowController works on, plus a cancellation token;
 * the collect controller passes its own StopToken.
 */
using System.Threading;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.FeaturePromoPopup.Controller.Parameters
{
	public class FeaturePromoPopupShowControllerParameters
	{
		public readonly UserBonus BonusInfo;
		public readonly CancellationToken Token;

		public FeaturePromoPopupShowControllerParameters(UserBonus bonusInfo, CancellationToken token)
		{
			BonusInfo = bonusInfo;
			Token = token;
		}
	}
}
