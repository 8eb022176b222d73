/*
 * Answers the restoring presenter's question of whether rewarding with bonuses is enabled, by
 * passing the call straight to the completion verification service.
 */
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Restoring.Interactor
{
	internal class AlbumCompletedRestoringInteractor : IAlbumCompletedRestoringInteractor
	{
		private readonly ISlotoCardsCompletionVerification _completionVerification;

		public AlbumCompletedRestoringInteractor(ISlotoCardsCompletionVerification completionVerification)
		{
			_completionVerification = completionVerification;
		}

		public bool IsRewardWithBonusesEnabled()
		{
			return _completionVerification.IsRewardWithBonusesEnabled();
		}
	}
}
