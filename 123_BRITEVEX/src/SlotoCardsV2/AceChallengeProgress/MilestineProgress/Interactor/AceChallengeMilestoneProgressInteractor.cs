/*
 * Lets the popup presenter read the image URL that loading stored, returning the value as it is,
 * including null when no URL was found.
 */
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Interactor
{
	internal class AceChallengeMilestoneProgressInteractor : IAceChallengeMilestoneProgressInteractor
	{
		private readonly IAceChallengeProgressStorage _aceChallengeProgressStorage;

		public AceChallengeMilestoneProgressInteractor(IAceChallengeProgressStorage aceChallengeProgressStorage)
		{
			_aceChallengeProgressStorage = aceChallengeProgressStorage;
		}

		public string GetCurrentMilestoneImageUrl()
		{
			return _aceChallengeProgressStorage.CurrentMilestoneImageUrl;
		}
	}
}
