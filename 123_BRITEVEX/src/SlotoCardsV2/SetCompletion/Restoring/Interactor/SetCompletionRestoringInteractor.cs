/*
 * Answers the restoring presenter's check for whether rewards with bonuses are enabled by passing
 * the call straight to the shared completion verification.
 */
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Restoring.Interactor
{
    internal class SetCompletionRestoringInteractor : ISetCompletionRestoringInteractor
    {
        private readonly ISlotoCardsCompletionVerification _completionVerification;

        public SetCompletionRestoringInteractor(
            ISlotoCardsCompletionVerification completionVerification)
        {
            _completionVerification = completionVerification;
        }

        public bool IsRewardWithBonusesEnabled()
        {
            return _completionVerification.IsRewardWithBonusesEnabled();
        }
    }
}
